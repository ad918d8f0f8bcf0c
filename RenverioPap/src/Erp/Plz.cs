/*
 * Declares an empty public class with no fields or methods.
 */
namespace Erp
{
    public class Plz
    {
    }
}
