/// <summary>
/// 所有值的抽象基类
/// </summary>
internal abstract class ValueBase
{
    #region Members

    private object mAttribute;

    #endregion

    #region Properties

    /// <summary>
    /// 值附带的属性
    /// </summary>
    public object ge()
    {
        return mAttribute;
    }

    public void ge(object value)
    {
        mAttribute = value;
    }

    #endregion

    #region Abstract

    /// <summary>
    /// 读取值
    /// </summary>
    public abstract object ReadValue();

    /// <summary>
    /// 设置值
    /// </summary>
    public abstract void AssignValue(object value);

    /// <summary>
    /// 获取值类型。
    /// </summary>
    public abstract ValueKind GetKind();

    /// <summary>
    /// 从另一个值复制。
    /// </summary>
    public abstract ValueBase AssignFrom(ValueBase source);

    /// <summary>
    /// 复制值。
    /// </summary>
    public abstract ValueBase Clone();

    #endregion
}
