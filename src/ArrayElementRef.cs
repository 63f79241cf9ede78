/*
 * Wraps one slot of a System.Array, addressed by an array and a long index, so that the slot can
 * be read and written through the EquatableBase value interface. ReadValue and AssignValue go
 * straight to Array.GetValue and SetValue at the stored index, so the array and the index must
 * both be set first. AssignFrom and Clone copy the array reference, not its contents, so every
 * copy addresses the same slot.
 */
using System;



/// <summary>
/// 数组元素引用
/// </summary>
internal sealed class ArrayElementRef : EquatableBase
{
    #region Members
	
    private System.Array mValue;
    private long mActualStart;
	
    #endregion
	
    #region Properties

    /// <summary>
    /// 数组值
    /// </summary>
    public System.Array GetItems()
    {
        return mValue;
    }

    public void SetItems(System.Array value)
    {
        mValue = value;
    }
	
    /// <summary>
    /// 数组开始偏移量
    /// </summary>
    public long GetIndex()
    {
        return mActualStart;
    }

    public void SetIndex(long value)
    {
        mActualStart = value;
    }

    #endregion

    #region EquatableBase

    /// <summary>
    /// 获取元素值
    /// </summary>
    public override object ReadValue()
    {
        // An index outside the array's bounds makes GetValue throw, and an unset array throws
        // NullReferenceException.
        return mValue.GetValue(mActualStart);
    }

    /// <summary>
    /// 设置元素值
    /// </summary>
    public override void AssignValue(object value)
    {
        mValue.SetValue(value, mActualStart);
    }

    /// <summary>
    /// 获取值类型。
    /// </summary>
    public override ValueKind GetKind()
    {
        return ValueKind.ArrayElement;
    }

    /// <summary>
    /// 从另一个数组元素引用复制。
    /// </summary>
    public override ValueBase AssignFrom(ValueBase source)
    {
        // The ge value is copied before the kind check, so it has already changed when a wrong
        // kind then throws.
        ge(source.ge());
        ValueKind kind = source.GetKind();
        if (kind == ValueKind.ArrayElement)
        {
            ArrayElementRef other = (ArrayElementRef)source;
            SetItems(other.GetItems());
            SetIndex(other.GetIndex());
            ye(other.ye());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    /// <summary>
    /// 复制引用。
    /// </summary>
    public override ValueBase Clone()
    {
        ArrayElementRef copy = new ArrayElementRef();
        copy.SetItems(mValue);
        copy.SetIndex(mActualStart);
        copy.ye(ye());
        copy.ge(ge());
        return copy;
    }

    /// <summary>
    /// 比较是否引用同一数组的同一位置。
    /// </summary>
    public override bool IsEqualTo(EquatableBase other)
    {
        ArrayElementRef target = (ArrayElementRef)other;
        // The arrays are compared by reference, so two distinct arrays with equal contents are
        // unequal; a non-ArrayElementRef argument throws InvalidCastException at the cast.
        return GetIndex() == target.GetIndex() && GetItems() == target.GetItems();
    }

    #endregion
}
