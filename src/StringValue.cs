/*
 * Holds a string value as an untyped object. AssignFrom copies the attribute and then the content
 * from a TextValue or another StringValue, and Clone builds a new instance with the same content
 * and attribute.
 */
using System;


/// <summary>
/// 字符串值
/// </summary>
internal sealed class StringValue : ValueBase
{
    private object mValue;

    /// <summary>
    /// 字符串值
    /// </summary>
    public object bca()
    {
        return mValue;
    }

    #region ValueBase Implement
    public override object ReadValue()
    {
        return bca();
    }

    public override void AssignValue(object value)
    {
        mValue = value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.String;
    }

    public override ValueBase AssignFrom(ValueBase source)
    {
        // The attribute is copied before the kind check, so a source of another kind still
        // overwrites it before the exception is thrown.
        ge(source.ge());
        switch (source.GetKind())
        {
            case ValueKind.Text:
                mValue = ((TextValue)source).GetText();
                break;
            case ValueKind.String:
                mValue = ((StringValue)source).bca();
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    public override ValueBase Clone()
    {
        StringValue copy = new StringValue();
        // Only the reference is copied, so the clone shares the same content object.
        copy.mValue = mValue;
        copy.ge(ge());
        return copy;
    }
    #endregion
}
