/*
 * Prints or previews a fixed-layout text report through a Windows Forms PrintDocument. Print and
 * Preview attach four PrintPage handlers in the same order and detach them in finally, so repeated
 * calls do not stack handlers. SetupPrinter first rebuilds the header cells and rows into fields,
 * then DrawHeader, DrawBody and DrawFooter paint the page from them. The BeginPrint handler,
 * attached once at construction, shows a printer dialog before any page is produced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;


internal sealed class ReportPrinter
{
    #region Constants

    private readonly Font bodyFont;
    private readonly Font headerFont;
    private readonly Font infoHeaderFont;
    #endregion

    #region Variables

    private StringFormat fmt;
    private PrintDocument printDoc;
    private int bodyWidth;

    private bool initPrint = false;//标识是否已经开始第一次打印
    private int pageWidth = 0;
    private int pageHeight = 0;
    private string label;
    private ArrayList alList;
    private ArrayList alDataList;
    private List<String> lstLines;
    #endregion


    public ReportPrinter()
    {
        // Readonly fields may be passed by ref only inside a constructor, which is why the fonts
        // are created through this call.
        InitVariable(ref this.bodyFont, ref this.headerFont, ref this.infoHeaderFont, 
            ref printDoc, ref this.label, ref this.alList, ref this.alDataList, ref this.lstLines);
        // Must follow InitVariable, because it configures the PrintDocument created there.
        CustomInit();
    }

    #region Methods

    private static void InitVariable(ref Font bodyFont, ref Font headerFont, ref Font infoHeaderFont,
        ref PrintDocument printDoc, ref string label, ref ArrayList alList, ref ArrayList alDataList, ref List<String> lstLines)
    {
        bodyFont = new Font("宋体", 10f);
        headerFont = new Font("宋体", 12.5f, FontStyle.Bold);
        infoHeaderFont = new Font("宋体", 10f, FontStyle.Bold);
        printDoc = new PrintDocument();
        label = string.Empty;
        alList = new ArrayList();
        alDataList = new ArrayList();
        lstLines = new List<String>();
    }

    private void SetPrintDevice()
    {
        try
        {
            PrintDialog pdialog = new PrintDialog();
            DialogResult result = pdialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                printDoc.PrinterSettings = pdialog.PrinterSettings;
            }
        }
        catch (Exception fault)
        {
            // Only the message is rewrapped, so callers get a plain Exception without the original
            // type or inner exception.
            throw new Exception(fault.Message);
        }
    }

    public void Print()
    {
        // Subscription order is invocation order: SetupPrinter must fill alList and alDataList
        // before DrawBody reads them.
        printDoc.PrintPage += new PrintPageEventHandler(SetupPrinter);
        printDoc.PrintPage += new PrintPageEventHandler(DrawHeader);
        printDoc.PrintPage += new PrintPageEventHandler(DrawBody);
        printDoc.PrintPage += new PrintPageEventHandler(DrawFooter);
        try
        {
            // No handler sets HasMorePages, so each job produces a single page.
            printDoc.Print();
        }
        finally
        {
            // A new delegate still removes the earlier one, because delegate equality compares the
            // target and the method.
            printDoc.PrintPage -= new PrintPageEventHandler(SetupPrinter);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawHeader);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawBody);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawFooter);
        }
    }

    public void Preview()
    {
        printDoc.PrintPage += new PrintPageEventHandler(SetupPrinter);
        printDoc.PrintPage += new PrintPageEventHandler(DrawHeader);
        printDoc.PrintPage += new PrintPageEventHandler(DrawBody);
        printDoc.PrintPage += new PrintPageEventHandler(DrawFooter);
        try
        {
            using (PrintPreviewDialog previewDialog = new PrintPreviewDialog())
            {
                previewDialog.Document = printDoc;
                // The preview renders pages with the same PrintPage handlers and also raises
                // BeginPrint, so the printer dialog appears here too.
                previewDialog.ShowDialog();
            }
        }
        finally
        {
            printDoc.PrintPage -= new PrintPageEventHandler(SetupPrinter);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawHeader);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawBody);
            printDoc.PrintPage -= new PrintPageEventHandler(DrawFooter);
        }
    }

    private void CustomInit()
    {
        fmt = new StringFormat();
        // LineLimit lays out only whole lines that fit the rectangle; EllipsisCharacter ends
        // trimmed text with an ellipsis.
        fmt.FormatFlags = StringFormatFlags.LineLimit;
        fmt.LineAlignment = StringAlignment.Near;
        fmt.Trimming = StringTrimming.EllipsisCharacter;

        // Margins are in hundredths of an inch.
        printDoc.DefaultPageSettings.Margins.Left = 20;
        printDoc.DefaultPageSettings.Margins.Right = 20;

        printDoc.PrinterSettings.PrintRange = PrintRange.AllPages;
        printDoc.BeginPrint += new PrintEventHandler(SetupBeginPrint);
    }

    private void SetupBeginPrint(object sender, PrintEventArgs e)
    {
        try
        {
            // On Cancel the printer settings stay as they were and page generation still goes on.
            SetPrintDevice();
            using (Font pFont = new Font("Arial", 10))
            {
                // Line spacing of 10-point Arial at a resolution of 1 dpi, truncated to int.
                bodyWidth = (int)pFont.GetHeight(1.0f);
            }
        }
        catch (Exception fault)
        {
            throw new Exception(fault.Message + " see SetupBeginPrint");
        }
    }

    private void SetupPrinter(object sender, PrintPageEventArgs e)
    {
            // Six space-separated column names; splitting on a single space yields the six header
            // cells.
            label = "发行顺序 物料编号 物料名称 物料金额 供应商 制造批次";
            // Runs on every page, so the rows and header cells are rebuilt each time.
            alDataList = this.GetDataFromStackByOrderNO();
            alList = new ArrayList();
            ArrayList alTemp = new ArrayList();
            StringBuilder sb = new StringBuilder();

            Graphics graph = e.Graphics;

            Size size = TextRenderer.MeasureText(label, bodyFont);
            foreach (string str in label.Split(' '))
            {
                sb.Append(str);
                alTemp.Add(str);

                size = TextRenderer.MeasureText(sb.ToString(), bodyFont);

                // The joined words are measured; only if they are wider than paper width minus
                // both margins and still narrower than half the full label, three spaces are
                // prepended to sb.
                if (size.Width > (printDoc.DefaultPageSettings.PaperSize.Width - printDoc.DefaultPageSettings.Margins.Left -
                       printDoc.DefaultPageSettings.Margins.Right)
                    && graph.MeasureString(sb.ToString(), bodyFont).Width < (graph.MeasureString(label, bodyFont).Width / 2))
                {
                    for (int i = 0; i < 3; i++)
                    {
                        sb.Insert(0, " ");
                    }
                }

            }

            // The padding only touched sb, which is just measured, so alList receives the six
            // unpadded words.
            alList.AddRange(alTemp);
    }

    private void DrawHeader(object sender, PrintPageEventArgs e)
    {
        // The header band spans the whole page bounds.
        InitHeader(e.PageBounds, "恒远POS网络后付费服务", headerFont, 0, StringAlignment.Center,
            Color.Black, Color.White, StringAlignment.Center, Color.Black, e);
    }

    private void DrawBody(object sender, PrintPageEventArgs e)
    {
        Graphics graph = e.Graphics;
        float lineHeight = bodyFont.GetHeight(graph);
        // A top of 41 starts the body just below the one-pixel rule that InitHeader draws at y =
        // 40.
        RectangleF printArea = RectangleF.FromLTRB(e.MarginBounds.Left, 41, e.MarginBounds.Right, e.MarginBounds.Bottom);
        // ToArray(typeof(string)) requires every alList item to be a string, otherwise it throws.
        graph.DrawString(string.Join(" ", (string[])alList.ToArray(typeof(string))), infoHeaderFont, Brushes.Black, printArea, fmt);
        // Each row moves the area down one line height and shrinks it by the same amount; with ten
        // rows and height h the last row starts 10h below y = 41.
        foreach (string[] row in alDataList)
        {
            printArea.Y += lineHeight;
            printArea.Height -= lineHeight;
            graph.DrawString(string.Join(" ", row), bodyFont, Brushes.Black, printArea, fmt);
        }
    }

    private void DrawFooter(object sender, PrintPageEventArgs e)
    {
        Graphics graph = e.Graphics;
        // The footer area starts at y = 40 and spans the visible clip width and the remaining
        // height.
        RectangleF printArea = new RectangleF(0, 40, graph.VisibleClipBounds.Width, graph.VisibleClipBounds.Height - 40);
        InitFooter("Powered By Lumen Soft", printArea, headerFont, 0, StringAlignment.Center,
                   Color.Black, Color.White, StringAlignment.Center, Color.Black, e);
    }
    private void InitHeader(RectangleF bounds, string label = "", Font font = null, int rotateAngle = 0,
                        StringAlignment LabelAllign = StringAlignment.Far, Color LabelColor = default(Color),
                        Color BlockColor = default(Color), StringAlignment BlockAlign = StringAlignment.Far,
                        Color BorderColor = default(Color), PrintPageEventArgs e = null)
    {
        // The band is whitened over bounds, then a 1-pixel black rule is drawn at y = 40 across
        // its width, then the label is centred in bounds; filling first keeps the rule visible.
        Graphics graph = e.Graphics;
        //标题横线
        using (SolidBrush printBrush = new SolidBrush(Color.Black))
        {
            using (SolidBrush printJobBrush = new SolidBrush(Color.White))
            {
                Rectangle printLine = new Rectangle(Convert.ToInt32(bounds.X), 40, Convert.ToInt32(bounds.Width), 1);
                e.Graphics.FillRectangle(printJobBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                graph.FillRectangle(printBrush, printLine);
            }
        }
        using (StringFormat printFormat = new StringFormat())
        {
            printFormat.Alignment = StringAlignment.Center;
            printFormat.LineAlignment = StringAlignment.Center;
            graph.DrawString(label, font, Brushes.Black, bounds, printFormat);
        }
    }

    private void InitFooter(string label, RectangleF area, Font font = null, int rotateAngle = 0,
                        StringAlignment LabelAllign = StringAlignment.Far, Color LabelColor = default(Color),
                        Color BlockColor = default(Color), StringAlignment BlockAlign = StringAlignment.Far,
                        Color BorderColor = default(Color), PrintPageEventArgs e = null)
    {
        // Text starts a quarter across and 95% down the area: for a 1100-high clip, area height is
        // 1060 and y = 40 + 1007 = 1047; NoClip lets it run past the rectangle.
        RectangleF footerRect = new RectangleF(area.X + area.Width / 4, area.Y + area.Height * 0.95f, area.Width, area.Height);
        using (StringFormat footerFormat = new StringFormat(StringFormatFlags.NoClip))
        {
            e.Graphics.DrawString(label, font, Brushes.Black, footerRect, footerFormat);
        }

    }

    /// <summary>
    /// Builds ten rows, each the label split into its six words, so every body row repeats the
    /// header words.
    /// </summary>
    private ArrayList GetDataFromStackByOrderNO()
    {
        ArrayList alDataList = new ArrayList();
        for (int i = 0; i < 10; i++)
        {
            alDataList.Add(label.Split(' '));
        }

        return alDataList;
    }
    #endregion
}
