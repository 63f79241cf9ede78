using System;


/// <summary>
/// 程序入口
/// </summary>
internal static class Program
{
    /// <summary>
    /// 预览报表，参数为 print 时打印报表。
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        ReportPrinter printer = new ReportPrinter();
        if (args.Length > 0 && args[0] == "print")
        {
            printer.Print();
        }
        else
        {
            printer.Preview();
        }
    }
}
