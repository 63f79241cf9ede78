/// <summary>
/// 值类型
/// </summary>
internal enum ValueKind
{
    Text,
    String,
    ArrayElement
}
