/// <summary>
/// 可比较的值的抽象基类
/// </summary>
internal abstract class EquatableBase : ValueBase
{
    #region Members

    /// <summary>
    /// Kept apart from the ValueBase attribute, so setting one through ye never changes what ge
    /// returns.
    /// </summary>
    private object mEquatableAttribute;

    #endregion

    #region Properties

    /// <summary>
    /// 可比较值附带的属性
    /// </summary>
    public object ye()
    {
        return mEquatableAttribute;
    }

    /// <summary>
    /// Stores any object, null included, without checks.
    /// </summary>
    public void ye(object value)
    {
        mEquatableAttribute = value;
    }

    #endregion

    /// <summary>
    /// 比较两个值是否相等。
    /// </summary>
    public abstract bool IsEqualTo(EquatableBase other);
}
