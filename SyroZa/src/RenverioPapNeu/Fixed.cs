/*
 * Represents a money amount as a long count of hundredths and gives it arithmetic, comparison and
 * conversion operators that all work on that raw count, so an int or long mixed in is read as raw
 * hundredths too. Some members return new instances, while negate, clear, set, mulwith10, divby10,
 * calc_percent and round change the instance itself and return or leave it, so every holder of the
 * same reference sees the change. The digit helpers countDigits, getZiffer and mod10 walk the
 * decimal digits of the raw count. inBuchstaben spells the amount in German words by cutting the
 * euros into groups of three digits and passing each group to inBuchstabenInt.
 */
using System;

namespace RenverioPapNeu
{
    /// <summary>
    /// Money as a signed count of hundredths in a long. For example, data 12345 means 123.45.
    /// </summary>
    public class Fixed
    {
        /// <summary>
        /// Public and mutable. Every operator and helper reads or writes it directly, so any code
        /// holding a reference can change the value seen by all other holders.
        /// </summary>
        public long data;

        /// <summary>
        /// a is taken as hundredths, so new Fixed(250) is 2.50.
        /// </summary>
        public Fixed(long a)
        {
            data = a;
        }

        public Fixed()
        {
            data = 0;
        }

        /// <summary>
        /// Copies only the raw count into an independent instance, so later in-place calls on the
        /// copy leave the source untouched. countDigits and inBuchstaben rely on this.
        /// </summary>
        public Fixed(Fixed a)
        {
            data = a.data;
        }


        ~Fixed()
        {

        }


        /// <summary>
        /// For non-negative values this returns the same instance rather than a copy.
        /// </summary>
        public Fixed abs()
        {
            if (data < 0)
            {
                // A negative value gets a fresh instance, so the caller's value is never changed
                // here.
                return new Fixed(-data);
            }
            return this;
        }


        /// <summary>
        /// This changes the instance in place and returns it for chaining.
        /// </summary>
        public Fixed negate()
        {
            data = -data;
            return this;
        }


        public bool is_negative()
        {
            if (data < 0)
                return true;

            return false;
        }


        /// <summary>
        /// Zero counts as positive here.
        /// </summary>
        public bool is_positive()
        {
            if (data < 0)
                return false;

            return true;
        }


        public bool is_zero()
        {
            if (data == 0)
                return true;

            return false;
        }


        /// <summary>
        /// !f is true exactly when the raw count is zero, the same test as is_zero.
        /// </summary>
        public static bool operator !(Fixed f)
        {
            return (f.data == 0);
        }

        /// <summary>
        /// Both operands are read directly, so each must be non-null. The result is always a new
        /// instance.
        /// </summary>
        public static Fixed operator +(Fixed f1, Fixed f2)
        {
            return new Fixed(f1.data + f2.data);
        }


        public static Fixed operator -(Fixed f1, Fixed f2)
        {
            return new Fixed(f1.data - f2.data);
        }


        /// <summary>
        /// The int is added as raw hundredths: 1.00 plus 5 gives 1.05.
        /// </summary>
        public static Fixed operator +(Fixed f, int i)
        {
            return new Fixed(f.data + i);
        }


        public static Fixed operator -(Fixed f, int i)
        {
            return new Fixed(f.data - i);
        }


        /// <summary>
        /// Unlike negate, this returns a new instance and leaves f unchanged.
        /// </summary>
        public static Fixed operator -(Fixed f)
        {
            return new Fixed(-f.data);
        }


        /// <summary>
        /// Returns the same instance, not a copy, so an in-place call on the result also changes
        /// the operand.
        /// </summary>
        public static Fixed operator +(Fixed f)
        {
            return f;
        }


        /// <summary>
        /// Follows the C# remainder rule, so the result takes the sign of f1: -250 % 100 gives -50.
        /// A zero divisor throws DivideByZeroException.
        /// </summary>
        public static Fixed operator %(Fixed f1, Fixed f2)
        {
            return new Fixed(f1.data % f2.data);
        }


        public static Fixed operator %(Fixed f1, int i)
        {
            // The int passes through long to the implicit conversion, so it counts as raw
            // hundredths. For example, f1 % 100 keeps the cent part.
            Fixed a = (Fixed)(long)i;

            return f1 % a;
        }


        /// <summary>
        /// The raw values are multiplied, so two amounts in cents give a result scaled by 10000,
        /// not 100.
        /// </summary>
        public static Fixed operator *(Fixed f1, Fixed f2)
        {
            return new Fixed(f1.data * f2.data);
        }


        /// <summary>
        /// Raw counts are divided with truncation toward zero, so the result is a plain ratio
        /// without the scale of 100: 500 / 200 gives 2, not 250.
        /// </summary>
        public static Fixed operator /(Fixed f1, Fixed f2)
        {
            return new Fixed(f1.data / f2.data);
        }


        public static Fixed operator *(Fixed f, int i)
        {
            // Scaling by an int keeps the scale of 100, unlike Fixed * Fixed: 1.50 times 3 gives
            // 4.50.
            return new Fixed(f.data * i);
        }


        /// <summary>
        /// Truncates toward zero: -255 / 10 gives -25.
        /// </summary>
        public static Fixed operator /(Fixed f, int i)
        {
            return new Fixed(f.data / i);
        }


        /// <summary>
        /// Equals and == both compare data, so equal values match as keys.
        /// </summary>
        public override int GetHashCode()
        {
            // The cast keeps only the low 32 bits, so counts that differ by a multiple of 2^32
            // share a hash code.
            return (int)data;
        }


        /// <summary>
        /// Resets the value in place. set adds its digits onto data, so an instance that already
        /// holds a value needs this before parsing.
        /// </summary>
        public Fixed clear()
        {
            data = 0;
            return this;
        }


        /// <summary>
        /// A long converts to raw hundredths, so 5 means 0.05, not 5.
        /// </summary>
        public static implicit operator Fixed(long l)
        {
            // Each conversion builds a new instance, so values converted from literals never share
            // state.
            Fixed f = new Fixed();
            f.data = l;
            return f;
        }


        /// <summary>
        /// Returns the raw count, so 1.23 converts to 123.
        /// </summary>
        public static implicit operator long(Fixed m)
        {
            return m.data;
        }


        public double GetAsDouble()
        {
            return ((double)(data / 100.0));
        }


        /// <summary>
        /// These are flag letters for form. set also reads LEFT and HEXCHAR.
        /// </summary>
        const char LEFT = '-';

        const char SIGN = '+';

        const char SPACE = ' ';

        const char ZEROPAD = '0';

        const char HEXCHAR = 'H';

        const char ROUND = 'R';

        const char PERCENT = 'P';

        const char LONGVAR = 'L';

        /// <summary>
        /// Parses a printf-like specification: '%', a run of flag characters, an optional width
        /// that starts with 1..9, an optional '.' with a precision, and then the type letter. For
        /// example, "%+12.2D" sets sign, minwidth 12, precision 2 and type 'D'.
        /// </summary>
        public string form(string format)
        {
            bool left = false, sign = false, space = false,
                hexchar = false, round = false, longvar = false,
                end = false, percent = false;
            int minwidth = 0, precision = 0, ipos = 0;
            bool prec_found = false;
            char c, type = '\0';

            string s = "";

            // The format must start with '%'. An empty string throws IndexOutOfRangeException.
            if (format[ipos++] != '%') return s;

            // Flags may repeat in any order, and '0' is accepted without setting anything. The
            // first non-flag character ends the loop, and ipos steps back so that character is
            // read again after the increment.
            do
            {
                c = format[ipos];

                switch (c)
                {
                    case SIGN: sign = true; break;
                    case SPACE: space = true; break;
                    case LEFT: left = true; break;
                    case HEXCHAR: hexchar = true; break;
                    case ROUND: round = true; break;
                    case LONGVAR: longvar = true; break;
                    case PERCENT: percent = true; break;
                    case ZEROPAD: break;
                    default: end = true; ipos--; break;
                }

                ipos++;
            }
            while (end == false);

            // Width digits are only read when the first one is 1..9, because a leading '0' was
            // already taken as a flag. No loop checks the length, so a specification that ends
            // early throws IndexOutOfRangeException.
            if (format[ipos] >= '1' && format[ipos] <= '9')
            {
                for (; (format[ipos] >= '0') && (format[ipos] <= '9'); ipos++)
                {
                    minwidth *= 10;
                    minwidth += (format[ipos] - '0');
                }
            }

            if (format[ipos] == '.')
            {
                prec_found = true;
                ipos++;

                for (; (format[ipos] >= '0') && (format[ipos] <= '9'); ipos++)
                {
                    precision *= 10;
                    precision += (format[ipos] - '0');
                }
            }

            c = format[ipos];

            // Only 'D' and 'i' are accepted. The parsed settings are never applied, so the result
            // is always the empty string.
            if (c == 'D' || c == 'i') type = format[ipos++]; else return s;

            // 'D' forces two decimals and the percent flag, with a default width of 14 and a
            // minimum of 4.
            if (type == 'D')
            {
                prec_found = true;
                precision = 2;
                percent = true;

                if (minwidth == 0)
                    minwidth = 14;
                if (minwidth < 4)
                    minwidth = 4;
            }

            // A precision above the width raises the width to the precision: ".8i" sets minwidth
            // to 8.
            if (prec_found && (precision + 1 > minwidth))
                minwidth = precision;

            return s;
        }


        public void mulwith10()
        {
            data *= 10;
        }


        /// <summary>
        /// Truncates toward zero: -25 becomes -2.
        /// </summary>
        public void divby10()
        {
            data /= 10;
        }


        /// <summary>
        /// Gives the last decimal digit of the magnitude, 0..9, for either sign: -123 gives 3.
        /// </summary>
        public long mod10()
        {
            long a = is_negative() ? -data : data;

            return a % 10;
        }


        /// <summary>
        /// Prints the raw count without a decimal point, so 1.23 prints as 123.
        /// </summary>
        public override string ToString()
        {
            return data.ToString();
        }


        /// <summary>
        /// Adds every decimal digit of s onto the current data, one place at a time, and skips any
        /// other character. On a cleared instance "12,34" gives 1234, that is 12.34.
        /// </summary>
        public Fixed set(string s)
        {
            char c;
            bool is_negative = false;

            // The loop ends at a '\0' character inside s or at the end of s.
            for (short i = 0; i < s.Length && s[i] != 0; i++)
                for (short j = i; j <= i; j++)
                {
                    // The inner loop runs exactly once, with j equal to i, so each character is
                    // looked at once.
                    c = s[j];

                    // Both '-' and 'H' mark the value as negative.
                    if (c == LEFT || c == HEXCHAR)
                        is_negative = true;

                    if (c >= '0' && c <= '9')
                    {
                        mulwith10();
                        data += (c - '0');
                    }
                }

            // The sign is applied once at the end. A '-' anywhere in s, even after the digits,
            // negates the whole value, and several of them still negate only once.
            if (is_negative)
                negate();

            return this;
        }


        public long getInt64()
        {
            return data;
        }


        /// <summary>
        /// Returns through the out parameter the same text that ToString gives.
        /// </summary>
        public void get(out string d)
        {
            d = data.ToString();
        }


        /// <summary>
        /// Counts the decimal digits of the raw count by dividing a copy by 10 until d != 0 fails.
        /// That comparison uses the Fixed-int operator on the raw count. For example, 12345 gives 5
        /// and -700 gives 3.
        /// </summary>
        public int countDigits()
        {
            if (is_zero())
                return 1;

            Fixed d = new Fixed(this);
            int digit_counter = 0;

            // Zero is handled earlier because this loop would count no digits for it.
            while (d != 0)
            {
                digit_counter++;
                d.divby10();
            }

            if (digit_counter >= 1 && digit_counter < 24)
                return digit_counter;

            return -1;
        }


        /// <summary>
        /// The position counts from the most significant digit, starting at 0. When stelle exceeds
        /// the digit count, tenpower reaches 0 and the result is 0.
        /// </summary>
        public byte getZiffer(int stelle)
        {
            long tenpower;

            // tenpower grows to the largest power of ten not above the magnitude, and it keeps the
            // sign of data so that data / tenpower stays non-negative. For example, 4521 gives
            // 1000 and -4521 gives -1000. Zero stays at -1 and yields digit 0.
            if (data > 0)
            {
                tenpower = 1;

                for (; data >= tenpower * 10; tenpower *= 10) ; ;
            }
            else
            {
                tenpower = -1;

                for (; data <= tenpower * 10; tenpower *= 10) ; ;
            }

            // Each step moves one digit to the right. For 4521, stelle 0 gives 4 and stelle 2
            // gives 4521 / 10 % 10 = 2.
            while (stelle > 0)
            {
                tenpower /= 10;
                stelle--;
            }

            byte ret;

            if (tenpower == 0)
                ret = 0;
            else
                ret = (byte)((data / tenpower) % 10);

            return ret;
        }


        /// <summary>
        /// Index n-1 holds the word for digit n. Index 0 is "ein" without a final "s" so it can be
        /// joined into compounds.
        /// </summary>
        String[] einstellen = {"ein","zwei","drei","vier","f\u00fcnf","sechs","sieben","acht","neun"};
        /// <summary>
        /// Index n-1 holds the word for n tens, from ten to ninety.
        /// </summary>
        String[] zehnerstellen = {"zehn","zwanzig","drei\u00dfig","vierzig","f\u00fcnfzig","sechzig","siebzig","achtzig","neunzig"};

        /// <summary>
        /// Valid for 1..999. The number 1 yields "ein", and callers append "s" or "e" as needed.
        /// </summary>
        public string inBuchstabenInt(int zahl)
        {
            String s = "";
            // The hundreds lead. For example, 347 gives "dreihundert" followed by
            // "siebenundvierzig", and 100 gives "einhundert".
            if (zahl >= 100)
            {
                s = einstellen[zahl / 100 - 1];
                s += "hundert";
            }
            // 11 and 12 have words of their own and skip the units-before-tens rule.
            if (zahl % 100 >= 11 && zahl % 100 <= 12)
            {
                if (zahl % 100 == 11)
                    s += ("elf");
                else if (zahl % 100 == 12)
                    s += ("zw\u00f6lf");
            }
            else
            {
                // German puts the units before the tens joined by "und", for example 21 gives
                // "einundzwanzig". The teens 13..19 give "dreizehn".
                if (zahl % 10 != 0)
                {
                    s += einstellen[zahl % 10 - 1];
                    if (zahl % 100 / 10 >= 2)
                        s += "und";
                }
                if (zahl % 100 / 10 != 0)
                {
                    s += zehnerstellen[zahl % 100 / 10 - 1];
                }
            }

            return s;
        }


        /// <summary>
        /// Index i is the scale word for the i-th group of three digits counted from the lowest,
        /// from units up to billions.
        /// </summary>
        String[] ziffer = { "", "tausend", "million", "milliarde", "billion", "" };


        /// <summary>
        /// Speaks the euro part and, on request, the cents as "komma" plus the cents in words.
        /// Amounts below one euro give "null" for the euro part.
        /// </summary>
        public string inBuchstaben(bool mitNachkommastellen)
        {
            if (is_zero())
                return "null";

            // Negatives recurse on a negated copy made by unary minus. The sign word is added once
            // and this instance stays unchanged.
            if (is_negative())
                return "minus " + (-this).inBuchstaben(mitNachkommastellen);

            if (mitNachkommastellen)
            {
                // The cents come from the remainder by 100 and are spoken as an integer: 1234.05
                // gives "eintausendzweihundertvierunddreißig komma fünf". Zero cents leave an
                // empty word after "komma".
                Fixed rest = new Fixed(this);
                rest = rest % 100;
                return inBuchstaben(false) + " komma " + (inBuchstabenInt((int)rest.getInt64()));
            }

            // The euros come from truncating division by 100. Groups of three digits are then read
            // from the lowest up and put in front of s, so i is the group index.
            Fixed zehner = new Fixed(this);
            zehner = zehner / 100;
            if (zehner.is_zero())
                return "null";
            int teil;
            int i = 0;
            string s = "";
            string s1 = "";
            while (!zehner.is_zero())
            {
                // The exception is created but never thrown, so numbers beyond billions run past
                // the ziffer table.
                if (i > 4)
                    new Exception(" Fixed.inBuchstaben : Zahl ist zu groß. Es können maximal Beträge im Billionenbereich verwendet werden.");
                teil = (int)((zehner % 1000).getInt64());
                zehner = zehner / 1000;
                if (teil != 0)
                {
                    s1 = inBuchstabenInt(teil);
                    // Groups ending in "ein" become "eins" in the units group and "eine" for
                    // millions and above. Scale words from millions up take the plural suffix
                    // when the group is not one.
                    if (s1.EndsWith("ein"))
                    {
                        if (i == 0) s1 += "s";
                        if (i >= 2)
                        {
                            s1 += "e";
                        }
                    }
                    string z = ziffer[i];
                    // For example, the group 2 at i = 2 gives "zweimillionen", and at i = 3 it
                    // gives "zweimilliarden" with only "n" added.
                    if (i >= 2 && teil != 1)
                        z += (i != 3) ? "en" : "n";
                    s = s1 + z + s;
                }
                i++;
            }
            return s;
        }

        /// <summary>
        /// With netto, data becomes data * percent / 10000, where percent is also in hundredths:
        /// 1900 means 19%. Otherwise the percentage is removed from a gross amount: 11900 with 1900
        /// gives 10000.
        /// </summary>
        public void calc_percent(Fixed percent, bool netto)
        {
            long l;
            double a, b;
            bool is_negative = false;

            // The sign is removed first, so both branches and the truncation treat a negative
            // amount as the mirror image of a positive one.
            l = data;
            if (l < 0)
            {
                is_negative = true;
                l = -l;
            }

            long pcent = percent.data;
            a = l;
            b = pcent;
            if (netto)
            {
                b /= 100.0;
                a *= b;
                a /= 100.0;
            }
            else
            {
                // b becomes the rate as a fraction, so 1900 gives 0.19. Dividing by 1 + b then
                // removes that share from a gross amount.
                b /= 100.0;
                b /= 100.0;
                a /= (1 + (double)b);
            }

            // The cast truncates toward zero on the absolute value, and the sign is restored
            // afterwards.
            l = (long)a;
            if (is_negative)
                l = -l;

            data = l;
        }


        /// <summary>
        /// Rounds the raw count in place to a multiple of 10^nDigits and returns the instance. Mode
        /// 0 rounds half away from zero, -1 rounds down and 1 rounds up. With toZero the magnitude
        /// is rounded and the sign restored afterwards. Without it, down and up go toward negative
        /// and positive infinity. Any other mode leaves the value unchanged.
        /// </summary>
        public Fixed round(int nDigits, short mode, bool toZero)
        {
            Fixed pw10 = (Fixed)1;
            Fixed compare = new Fixed(this);
            int i = 0;
            bool is_negative = this.is_negative();
            if (toZero)
            {
                if (is_negative)
                    negate();
            }
            switch (mode)
            {
                case 0: // round_nearest

                    // The loop starts at 1, so pw10 ends at 10^(nDigits-1), and times 5 it is half
                    // a step. With nDigits 2, 1234 becomes 1284 and the inner round-down cuts it
                    // to 1200, while 1250 becomes 1300.
                    for (i = 1; i < nDigits; i++)
                        pw10.mulwith10();

                    pw10 *= 5;
                    data += (data < 0) ? -pw10.data : pw10.data;

                    // toZero is passed as true so the inner call truncates the magnitude. The half
                    // step was already added away from zero, so -1250 becomes -1300.
                    round(nDigits, -1, true);
                    break;

                case -1: /// round_down

                    for (i = 0; i < nDigits; i++)
                        pw10.mulwith10();

                    // compare is the remainder of the magnitude, taken from the copy made before
                    // any negate. For -1234 with nDigits 2 it is 34.
                    compare = compare.abs() % pw10;

                    // For positive values, or with toZero, the remainder is dropped, so 1234
                    // becomes 1200. A negative value without toZero moves one more step down:
                    // -1234 becomes -1300.
                    if ((is_negative == false) | toZero)
                    {
                        data -= compare.data;
                    }
                    else if (!compare.is_zero())
                    {
                        data -= pw10.data - compare.data;
                    }
                    break;
                case 1: /// round up
                    for (i = 0; i < nDigits; i++)
                        pw10.mulwith10();

                    compare = compare.abs() % pw10;

                    // An exact multiple stays as it is. Otherwise a positive magnitude gains the
                    // missing part, so 1234 plus 66 gives 1300. A negative value without toZero
                    // gains its remainder and moves toward zero: -1234 plus 34 gives -1200.
                    if (!compare.is_zero())
                    {
                        if ((is_negative == false) | toZero)
                        {
                            pw10 -= compare;
                        }
                        else
                        {
                            pw10 = compare;
                        }
                        data += pw10.data;
                    }
                    break;
            }

            // Restores the sign removed at the start, so only the magnitude was rounded.
            if (is_negative & toZero)
            {
                negate();
            }
            return this;
        }

        public static bool operator !=(Fixed f1, Fixed f2)
        {
            return (!(f1.data == f2.data));
        }


        /// <summary>
        /// Reads data from both sides, so comparing a Fixed with the null literal selects this
        /// overload and throws NullReferenceException.
        /// </summary>
        public static bool operator ==(Fixed f1, Fixed f2)
        {
            return (f1.data == f2.data);
        }


        public static bool operator >(Fixed f1, Fixed f2)
        {
            return (f1.data > f2.data);
        }


        public static bool operator <(Fixed f1, Fixed f2)
        {
            return (f1.data < f2.data);
        }


        public static bool operator >=(Fixed f1, Fixed f2)
        {
            return (f1.data >= f2.data);
        }


        public static bool operator <=(Fixed f1, Fixed f2)
        {
            return (f1.data <= f2.data);
        }


        /// <summary>
        /// The int and long overloads compare against the raw count, so f == 100 tests for 1.00.
        /// </summary>
        public static bool operator !=(Fixed f, int i)
        {
            return (!(f.data == i));
        }


        public static bool operator ==(Fixed f, int i)
        {
            return (f.data == i);
        }


        public static bool operator >(Fixed f, int i)
        {
            return (f.data > i);
        }


        public static bool operator <(Fixed f, int i)
        {
            return (f.data < i);
        }


        public static bool operator >=(Fixed f, int i)
        {
            return (f.data >= i);
        }


        public static bool operator <=(Fixed f, int i)
        {
            return (f.data <= i);
        }


        public static bool operator !=(Fixed f, long i)
        {
            return (!(f.data == i));
        }


        public static bool operator ==(Fixed f, long i)
        {
            return (f.data == i);
        }


        public static bool operator >(Fixed f, long i)
        {
            return (f.data > i);
        }


        public static bool operator <(Fixed f, long i)
        {
            return (f.data < i);
        }


        public static bool operator >=(Fixed f, long i)
        {
            return (f.data >= i);
        }


        public static bool operator <=(Fixed f, long i)
        {
            return (f.data <= i);
        }


        /// <summary>
        /// Only another Fixed with the same raw count is equal. A boxed int or long holding the
        /// same number is not.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is Fixed) && ((Fixed)obj).data == data;
        }


    }
}
