using System;
using System.Windows.Forms;

namespace BC
{
	/// <summary>
	/// Entry field of the forms. In the number modes it takes what is typed as whole units with
	/// an optional comma and, when left, shows it with Digits places in the form that
	/// StrFn.CurrencyInt reads back ("2500" becomes "2.500,00"); HideNull leaves a zero empty.
	/// </summary>
	public class XTextBox : TextBox
	{
		private int digits;
		private bool hideNull;
		private TextBoxModes mode = TextBoxModes.Text;

		public int Digits
		{
			get { return digits; }
			set { digits = value; }
		}

		public bool HideNull
		{
			get { return hideNull; }
			set { hideNull = value; }
		}

		public TextBoxModes Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		/// <summary>
		/// In the number modes the program sets a stored amount as its plain integer in the
		/// smallest unit (betrag.ToString()); it is shown as StrFn.CurrencyString shows it, which
		/// StrFn.CurrencyInt reads back to the same value. An empty whole-number field that hides
		/// its zero reads as "0" (the vacation days of the person screen).
		/// </summary>
		public override string Text
		{
			get { return mode == TextBoxModes.Integer && hideNull && base.Text == "" ? "0" : base.Text; }
			set
			{
				long v;
				if ((mode == TextBoxModes.Number || mode == TextBoxModes.Decimal || mode == TextBoxModes.Money)
					&& value != null && long.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out v))
					value = StrFn.CurrencyString(v, digits, true, !hideNull);
				base.Text = value;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar))
			{
				if (mode == TextBoxModes.Integer && !char.IsDigit(e.KeyChar) && e.KeyChar != '-')
					e.Handled = true;
				else if ((mode == TextBoxModes.Number || mode == TextBoxModes.Decimal || mode == TextBoxModes.Money)
					&& !char.IsDigit(e.KeyChar) && ",.-".IndexOf(e.KeyChar) < 0)
					e.Handled = true;
				else if (mode == TextBoxModes.Date && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
					e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			if (mode == TextBoxModes.Number || mode == TextBoxModes.Decimal || mode == TextBoxModes.Money)
			{
				string t = Text.Trim();
				int comma = t.IndexOf(',');
				string whole = StrFn.toNum(comma < 0 ? t : t.Substring(0, comma));
				string frac = comma < 0 ? "" : StrFn.toNum(t.Substring(comma + 1));
				frac = StrFn.Left(frac + new string('0', digits), digits);
				long v = StrFn.val(whole + frac);
				if (t.StartsWith("-")) v = -v;
				string s = StrFn.CurrencyString(v, digits, true, !hideNull);
				if (t.Length > 0 && s != Text) Text = s;
			}
			base.OnLeave(e);
		}
	}
}
