/*
 * Runs ReportPrinter end to end through Windows Forms. A timer polls the open forms every half
 * second, clicks the accept button of any form that has one, and passes each open preview dialog
 * to a callback. The print test then reads new PDFs with pdftotext, and the preview test counts
 * dark pixels in the rendered preview.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;


/// <summary>
/// 报表打印测试，需要 stubs/printer.sh 的 PDF 打印机和 X 显示。
/// </summary>
public class ReportPrinterTests
{
    /// <summary>
    /// 启动计时器：点击打印对话框的确定按钮，并把打开的预览窗口交给 onPreview。
    /// </summary>
    private static System.Windows.Forms.Timer AnswerDialogs(Action<PrintPreviewDialog> onPreview)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 500;
        timer.Tick += delegate
        {
            Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
            // A form with an AcceptButton is treated as the print dialog. It is answered first,
            // and preview forms are handled only on ticks when no such form is open.
            Form printDialog = forms.FirstOrDefault(form => form.AcceptButton != null);
            if (printDialog != null)
            {
                printDialog.AcceptButton.PerformClick();
            }
            else
            {
                foreach (PrintPreviewDialog preview in forms.OfType<PrintPreviewDialog>())
                {
                    // This runs on every tick for as long as the preview stays open, so the
                    // callback closes it.
                    onPreview(preview);
                }
            }
        };
        timer.Start();
        return timer;
    }

    [Fact]
    public void PrintLeavesPdfWithColumnTitles()
    {
        const string titles = "发行顺序 物料编号 物料名称 物料金额 供应商 制造批次";
        string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        Directory.CreateDirectory(folder);
        // Files that exist beforehand are excluded, so an older PDF cannot pass the check.
        string[] before = Directory.GetFiles(folder);
        using (AnswerDialogs(null))
        {
            new ReportPrinter().Print();
        }
        string text = string.Empty;
        // Polls up to 60 times at 500 ms each, about 30 seconds, and stops once the titles appear.
        // When several new files exist, the last one read supplies the text.
        for (int i = 0; i < 60 && !text.Contains(titles); i++)
        {
            Thread.Sleep(500);
            foreach (string pdf in Directory.GetFiles(folder).Except(before))
            {
                ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                text = Process.Start(start).StandardOutput.ReadToEnd();
            }
        }
        Assert.Contains(titles, text);
    }

    [Fact]
    public void PreviewShowsPage()
    {
        int darkPixels = 0;
        using (AnswerDialogs(delegate (PrintPreviewDialog dialog)
        {
            Control view = dialog.Controls.OfType<PrintPreviewControl>().First();
            using (Bitmap shot = new Bitmap(view.Width, view.Height))
            {
                view.DrawToBitmap(shot, view.ClientRectangle);
                for (int x = 0; x < shot.Width; x++)
                {
                    for (int y = 0; y < shot.Height; y++)
                    {
                        // Brightness below 0.3 counts as dark, so any drawn text or lines on the
                        // page make the count positive.
                        if (shot.GetPixel(x, y).GetBrightness() < 0.3f)
                        {
                            darkPixels++;
                        }
                    }
                }
            }
            dialog.Close();
        }))
        {
            new ReportPrinter().Preview();
        }
        Assert.True(darkPixels > 0);
    }
}
