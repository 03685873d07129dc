/*
 * Stores money as l_Unit digits, e.g. 1,234,567 as [567, 234, 1]. Plus adds with carry; Minus
 * first checks the balance with PurchaseCheck and then subtracts with borrow; the int overloads
 * convert through ToMoney. ConvertText and ConvertTextNormal both find the highest non-zero digit
 * with TopUnit, so zero digits at the top are ignored.
 */
using System.Collections.Generic;
using System.Text;

// l_Unit: units of 1000, lowest first; never below 0
[System.Serializable]
public class Money_Data
{
    public List<int> l_Unit;

    const int _UnitSize = 1000;
    static readonly string[] a_UnitName = { "", "K", "M", "B", "T" };

    public Money_Data()
    {
        l_Unit = new List<int>();
    }

    public Money_Data(Money_Data data)
    {
        l_Unit = new List<int>(data.l_Unit);
    }

    public void Plus(int value)
    {
        Plus(ToMoney(value));
    }

    public void Plus(Money_Data value)
    {
        int carry = 0;
        // Keeps going past value's digits while a carry remains: 999 + 1 stores 0 and carries 1
        // into a new digit.
        for (int i = 0; i < value.l_Unit.Count || carry > 0; ++i)
        {
            if (i == l_Unit.Count)
            {
                l_Unit.Add(0);
            }
            int sum = l_Unit[i] + carry + ((i < value.l_Unit.Count) ? value.l_Unit[i] : 0);
            l_Unit[i] = sum % _UnitSize;
            carry = sum / _UnitSize;
        }
    }

    public void Minus(int value)
    {
        Minus(ToMoney(value));
    }

    public void Minus(Money_Data value)
    {
        // A cost above the balance leaves an empty list, which reads as 0.
        if (!PurchaseCheck(value))
        {
            l_Unit.Clear();
            return;
        }
        int borrow = 0;
        for (int i = 0; i < l_Unit.Count; ++i)
        {
            int diff = l_Unit[i] - borrow - ((i < value.l_Unit.Count) ? value.l_Unit[i] : 0);
            // A negative digit borrows from the next one: [0, 1] minus [1] gives 999 and then 0.
            borrow = (diff < 0) ? 1 : 0;
            l_Unit[i] = diff + borrow * _UnitSize;
        }
        int top = TopUnit();
        // Drops zero digits above the top one; a zero result has top -1 and empties the list.
        l_Unit.RemoveRange(top + 1, l_Unit.Count - top - 1);
    }

    public bool PurchaseCheck(int cost)
    {
        return PurchaseCheck(ToMoney(cost));
    }

    public bool PurchaseCheck(Money_Data cost)
    {
        // Compares from the highest digit down, with missing digits counting as 0; equal amounts
        // count as affordable.
        for (int i = System.Math.Max(l_Unit.Count, cost.l_Unit.Count) - 1; i >= 0; --i)
        {
            int have = (i < l_Unit.Count) ? l_Unit[i] : 0;
            int need = (i < cost.l_Unit.Count) ? cost.l_Unit[i] : 0;
            if (have != need)
            {
                return have > need;
            }
        }
        return true;
    }

    public string ConvertText()
    {
        int top = TopUnit();
        if (top <= 0)
        {
            return (top < 0) ? "0" : l_Unit[0].ToString();
        }
        StringBuilder sb = new StringBuilder(l_Unit[top].ToString());
        sb.Append(".");
        // Next digit divided by 10, padded to two places: [500, 234, 1] gives "1.23M".
        sb.Append((l_Unit[top - 1] / 10).ToString("00"));
        sb.Append(UnitName(top));
        return sb.ToString();
    }

    public string ConvertText(int value)
    {
        return ToMoney(value).ConvertText();
    }

    public string ConvertTextNormal()
    {
        int top = TopUnit();
        if (top < 0)
        {
            return "0";
        }
        StringBuilder sb = new StringBuilder(l_Unit[top].ToString());
        for (int i = top - 1; i >= 0; --i)
        {
            sb.Append(",");
            // Lower digits are padded to three places: [5, 1] gives "1,005".
            sb.Append(l_Unit[i].ToString("000"));
        }
        return sb.ToString();
    }

    public string ConvertTextNormal(int value)
    {
        return ToMoney(value).ConvertTextNormal();
    }

    // -1 for 0
    int TopUnit()
    {
        int top = l_Unit.Count - 1;
        while (top >= 0 && l_Unit[top] == 0)
        {
            top--;
        }
        return top;
    }

    static string UnitName(int unit)
    {
        if (unit < a_UnitName.Length)
        {
            return a_UnitName[unit];
        }
        int num = unit - a_UnitName.Length;
        // Past T, names are two letters: unit 5 gives "aa", unit 31 gives "ba".
        return ((char)('a' + num / 26)).ToString() + (char)('a' + num % 26);
    }

    static Money_Data ToMoney(int value)
    {
        Money_Data retVal = new Money_Data();
        while (value > 0)
        {
            retVal.l_Unit.Add(value % _UnitSize);
            value /= _UnitSize;
        }
        return retVal;
    }
}
