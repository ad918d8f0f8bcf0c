namespace BC
{
	/// <summary>
	/// What an XTextBox accepts and how it shows its value when it is left.
	/// </summary>
	public enum TextBoxModes
	{
		Text,
		Alpha,
		Number,
		Integer,
		Decimal,
		Money,
		Date
	}
}
