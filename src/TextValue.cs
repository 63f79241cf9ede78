/*
 * Holds a string behind the ValueBase interface. AssignFrom accepts a TextValue or a StringValue
 * and rejects other kinds, and Clone copies the string and the ge value.
 */
using System;


/// <summary>
/// 字符串类型
/// </summary>
internal sealed class TextValue : ValueBase
{
    private string mText;

    public string GetText()
    {
        return mText;
    }

    public void SetText(string value)
    {
        mText = value;
    }

    #region ValueBase Implement
    public override object ReadValue()
    {
        return GetText();
    }

    public override void AssignValue(object value)
    {
        // A null passes the cast; any non-string throws InvalidCastException.
        SetText((string)value);
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Text;
    }

    public override ValueBase AssignFrom(ValueBase source)
    {
        // Copied before the kind switch, so it has already changed when the default case throws.
        ge(source.ge());
        switch (source.GetKind())
        {
            case ValueKind.Text:
                SetText(((TextValue)source).GetText());
                break;
            case ValueKind.String:
                // The bca result must be a string or null, or the cast throws.
                SetText((string)((StringValue)source).bca());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override ValueBase Clone()
    {
        TextValue copy = new TextValue();
        copy.SetText(mText);
        copy.ge(ge());
        return copy;
    }
    #endregion

   
}
