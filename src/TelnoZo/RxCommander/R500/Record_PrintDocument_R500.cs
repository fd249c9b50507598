/*
 * Lays out an R500 record as a printed report of one or more pages. The report has a framed header
 * with logo and title and a block of record data. It can also have extra info lines, a table of
 * goal and measured values for each enabled analog channel, and a chart image. OnBeginPrint resets
 * the page and row counters. Each OnPrintPage call works out the drawing area, draws sections top
 * to bottom while moving a y position down by the height each section returns, and sets
 * HasMorePages when table rows remain or the chart does not fit. Because counterRecordLine
 * survives between pages, the table resumes where the previous page stopped.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using SelnoNex;
using SelnoNex.Clock;
using TelnoZo.Controlers.R500;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    ///  Printout class for R500 record
    /// </summary>
    public partial class Record_PrintDocument_R500 : PrintDocument
    {
        protected const string fontStdName = "Arial";
        protected const string fontTitleName = "Arial Black";
        /// <summary>
        /// The logo is scaled into a 99 by 30 box, smaller than the 178 by 54 images held in
        /// imList.
        /// </summary>
        protected const int logoWidth = 99;
        protected const int logoHeight = 30;
        /// <summary>
        /// Padding between frame edges and text; it is also added below each section inside its
        /// returned height.
        /// </summary>
        protected const int gap = 8;
        /// <summary>
        /// Vertical steps for one, one and a half, and two text lines, used to move the y position
        /// down.
        /// </summary>
        protected const int newLine1 = 18;
        protected const int newLine1p5 = 27;
        protected const int newLine2 = 36;
        /// <summary>
        /// Subtracted from the margin bounds' top and left, and added to height and width, so the
        /// drawing area grows up and left while its right and bottom edges stay on the margin
        /// bounds.
        /// </summary>
        protected const int topMarginAdjust = 30;
        protected const int leftMarginAdjust = 30;

        protected Font fontStd;
        protected Font fontStdBold;
        protected Font fontBigger;
        protected Font fontTitle;
        protected Pen linePen1;
        protected Pen linePen2;
        protected Pen linePen3;
        /// <summary>
        /// Centers text horizontally on the given x, so table cells are positioned by their column
        /// center.
        /// </summary>
        protected StringFormat sfCenter;
        /// <summary>
        /// Centers both ways; used for the rotated step label, where the point is the middle of the
        /// text.
        /// </summary>
        protected StringFormat sfVertical;

        protected int leftMargin;
        protected int topMargin;
        protected int width;
        protected int height;
        /// <summary>
        /// Y position just below the header on the first page; later pages compare against it to
        /// tell whether anything besides the header has been drawn.
        /// </summary>
        protected int yPos_startNewPage;
        private global::System.ComponentModel.IContainer components;

        protected int currentPage = 0;
        /// <summary>
        /// Index of the next record element to print in the table; kept across OnPrintPage calls so
        /// a long table carries on onto the next page.
        /// </summary>
        protected int counterRecordLine = 0;

        private ImageList imList;
        private int serial;
        private ProgramRecord_Directory record;
        private RecordElement[] recElements;
        private ProgramOne program;
        private TelnoZo.Chart.GraphRoutines graph;
        private AdditionalPrintInfo addInfo;
        /// <summary>
        /// Width over height of the on-screen graph; used to predict how tall the chart will be at
        /// page width.
        /// </summary>
        private float chartRatio = (float)1;

        #region Konstruktory
        public Record_PrintDocument_R500(int sn, ProgramRecord_Directory rec, RecordElement[] re, ProgramOne prg, TelnoZo.Chart.GraphRoutines gr, AdditionalPrintInfo moreInfo)
        {
            serial = sn;
            record = rec;
            recElements = re;
            program = prg;
            graph = gr;
            addInfo = moreInfo;
            // Example: a 800 by 400 graph gives a ratio of 2, so a 700-unit printable width
            // predicts a 350-unit chart.
            chartRatio = (float)gr.GraphReference.Width / (float)gr.GraphReference.Height;
            // Inicializace
            linePen1 = new Pen(Color.Black, (float)0.75);
            linePen2 = new Pen(Color.Black, (float)1.5);
            linePen3 = new Pen(Color.Black, (float)2.25);
            fontStd = new Font(fontStdName, 10);
            fontStdBold = new Font(fontStdName, 10, FontStyle.Bold);
            fontBigger = new Font(fontStdName, 13, FontStyle.Bold);
            fontTitle = new Font(fontTitleName, 15);
            sfCenter = new StringFormat();
            sfCenter.Alignment = StringAlignment.Center;
            sfVertical = new StringFormat();
            sfVertical.Alignment = StringAlignment.Center;
            sfVertical.LineAlignment = StringAlignment.Center;
            // Loads imList from resources; PrintHeader falls back to its first image when no logo
            // file is available.
            InitializeComponent();
        }
        #endregion

        #region Generated component
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Record_PrintDocument_R500));
            this.imList = new System.Windows.Forms.ImageList(this.components);
            // 
            // imList
            // 
            this.imList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imList.ImageSize = new System.Drawing.Size(178, 54);
            this.imList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imList.ImageStream")));
            this.imList.TransparentColor = System.Drawing.Color.Transparent;
        }
        #endregion

        #region Funkce
        /// <summary>
        /// Načtení prvních elementů
        /// </summary>
        /// <param name="ev"></param>
        protected override void OnBeginPrint(PrintEventArgs ev)
        {
            // Resets both counters so printing the same document again starts at page one and the
            // first table row.
            base.OnBeginPrint(ev);
            currentPage = 0;
            counterRecordLine = 0;
        }

        /// <summary>
        /// Tisková rutina
        /// </summary>
        /// <param name="ev"></param>
        protected override void OnPrintPage(PrintPageEventArgs ev)
        {
            base.OnPrintPage(ev);
            // nový arch
            leftMargin = ev.MarginBounds.Left - leftMarginAdjust;
            topMargin = ev.MarginBounds.Top - topMarginAdjust;
            width = ev.MarginBounds.Width + leftMarginAdjust;
            height = ev.MarginBounds.Height + topMarginAdjust;
            currentPage++;
            int yPos = topMargin;
            if (currentPage == 1)
            {
                // First page: header, record info, then the optional sections in a fixed order,
                // each placed below the previous one.
                yPos += PrintHeader(ev.Graphics);
                // Every page has a header of the same height, so this is also where content starts
                // on later pages.
                yPos_startNewPage = yPos;
                yPos += PrintRecordInfo(ev.Graphics, record, yPos);
                if (addInfo.PrintAdditional)
                    yPos += PrintAdditionalInfo(ev.Graphics, addInfo, yPos);
                if (addInfo.PrintTable)
                {
                    yPos += PrintValuesTable(ev.Graphics, record, program, yPos);
                    // The table stops when the page is full, so rows left over mean another page
                    // is needed.
                    if (counterRecordLine < (int)record.header.dwRecCount)
                        ev.HasMorePages = true;
                }
                // The chart is drawn only if the space left exceeds its predicted height;
                // otherwise it is pushed to the next page.
                if (addInfo.PrintChart)
                    if (height - yPos > (width - leftMarginAdjust) / chartRatio)
                        yPos += PrintChart(ev.Graphics, graph, yPos);
                    else
                        ev.HasMorePages = true;
                PrintGlobalBorder(ev.Graphics);
            }
            else
            {
                yPos += PrintHeader(ev.Graphics);
                // Later pages continue the table only while rows remain.
                if (addInfo.PrintTable && counterRecordLine < (int)record.header.dwRecCount)
                {
                    yPos += PrintValuesTable(ev.Graphics, record, program, yPos);
                    if (counterRecordLine < (int)record.header.dwRecCount)
                        ev.HasMorePages = true;
                }
                // If the chart does not fit, another page is requested only when something besides
                // the header is already on this page. On a page holding only the header the chart
                // cannot fit anywhere, so a message is shown and no further page is requested.
                if (addInfo.PrintChart)
                    if (height - yPos > (width - leftMarginAdjust) / chartRatio)
                        yPos += PrintChart(ev.Graphics, graph, yPos);
                    else if (yPos > yPos_startNewPage)
                        ev.HasMorePages = true;
                    else
                        MessageBox.Show(TextsPrint.szErrChartHighText);
                PrintGlobalBorder(ev.Graphics);
            }
        }

        /// <summary>
        /// Draws a 45-unit frame with the logo at its top left and the sheet title starting at 17%
        /// of the width, then returns the frame height.
        /// </summary>
        private int PrintHeader(Graphics g)
        {
            const int hHeading = 45;
            // tisk logo a titulku
            g.DrawRectangle(linePen2, leftMargin, topMargin, width, hHeading);
            // The logo file is looked up in the process's current directory, not next to the
            // executable.
            string name = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + "PrintLogo.jpg";
            try
            {
                // A missing file is turned into an exception so it takes the same fallback path as
                // a file that fails to load.
                if (File.Exists(name))
                    g.DrawImage(Image.FromFile(name), leftMargin + gap, topMargin + gap, logoWidth, logoHeight);
                else
                    throw new Exception("PrintLogo not found or corrupted.");
            }
            catch
            {
                // If the resource image list is empty as well, the header is printed without a
                // logo.
                if (imList.Images.Count > 0)
                    g.DrawImage(imList.Images[0], leftMargin + gap, topMargin + gap, logoWidth, logoHeight);
            }
            g.DrawString(TextsPrint.szSheetTitle, fontTitle, Brushes.Black, new Point(PXPos(17) + gap, topMargin + gap));
            return hHeading;
        }

        /// <summary>
        /// Příprava dat k tisku
        /// </summary>
        /// <param name="g"></param>
        /// <param name="record"></param>
        /// <param name="yOrigin"></param>
        /// <returns></returns>
        private int PrintRecordInfo(Graphics g, ProgramRecord_Directory record, int yOrigin)
        {
            int yPoint = yOrigin + gap;
            int xPoint1 = leftMargin + gap;
            int xPoint2 = PXPos(25);
            int xPoint3 = PXPos(50);
            int xPoint4 = PXPos(75);
            
            g.DrawString(TextsPrint.szRecordInfo, fontBigger, Brushes.Black, new Point(xPoint1, yPoint));
            yPoint += newLine1p5;

            g.DrawString(TextsPrint.szSerialNum, fontStdBold, Brushes.Black, new Point(xPoint1, yPoint));
            g.DrawString(serial.ToString(), fontStd, Brushes.Black, new Point(xPoint2, yPoint));
            g.DrawString(TextsPrint.szRecordStart, fontStdBold, Brushes.Black, new Point(xPoint3, yPoint));
            g.DrawString(ClockConvertors.ConvertSecondsToTime(record.header.dwProgramStartTime).ToString(), 
                fontStd, Brushes.Black, new Point(xPoint4, yPoint));

            yPoint += newLine1;

            g.DrawString(TextsPrint.szRecordIndex, fontStdBold, Brushes.Black, new Point(xPoint1, yPoint));
            // Shows the directory index counted from one.
            g.DrawString((record.header.bDirIndex + 1).ToString(), fontStd, Brushes.Black, new Point(xPoint2, yPoint));
            g.DrawString(TextsPrint.szRecordEnd, fontStdBold, Brushes.Black, new Point(xPoint3, yPoint));
            g.DrawString(ClockConvertors.ConvertSecondsToTime(record.header.dwProgramEndTime).ToString(),
                fontStd, Brushes.Black, new Point(xPoint4, yPoint));

            yPoint += newLine1;

            g.DrawString(TextsPrint.szProgramNum, fontStdBold, Brushes.Black, new Point(xPoint1, yPoint));
            g.DrawString(record.header.bProgramNumber.ToString(), fontStd, Brushes.Black, new Point(xPoint2, yPoint));
            g.DrawString(TextsPrint.szRecordInterval, fontStdBold, Brushes.Black, new Point(xPoint3, yPoint));
            g.DrawString(record.header.bRecordInterval.ToString() + " min", fontStd, Brushes.Black, new Point(xPoint4, yPoint));

            yPoint += newLine1;
            int retHeight = yPoint - yOrigin + gap;
            g.DrawRectangle(linePen2, leftMargin, yOrigin, width, retHeight);

            return retHeight;
        }

        /// <summary>
        /// Draws labels in a column from the left padding to addInfo.Stop percent, and texts from
        /// there to the right edge. A row's height is the larger of one line for the label and the
        /// measured wrapped height of the text. Rows beyond the end of either list skip that part,
        /// so a row with neither adds no height.
        /// </summary>
        private int PrintAdditionalInfo(Graphics g, AdditionalPrintInfo addInfo, int yOrigin)
        {
            int xPoint1 = leftMargin + gap;
            int xPoint2 = PXPos(addInfo.Stop);
            int xPoint3 = PXPos(100);
            int yPoint = yOrigin + gap;

            g.DrawString(TextsPrint.szAdditional, fontBigger, Brushes.Black, new Point(xPoint1, yPoint));
            yPoint += newLine1p5;

            SizeF sizeLabel;
            SizeF sizeContents;
            for (int i=0; i<addInfo.LinesToPrint; i++)
            {
                sizeLabel = new SizeF(0, 0);

                if (i<addInfo.fieldNames.Count)
                {
                    sizeLabel.Height = newLine1;
                    g.DrawString(addInfo.fieldNames[i].ToString(), fontStdBold,
                        Brushes.Black, new RectangleF(xPoint1, yPoint, xPoint2 - xPoint1 + 10, newLine1));

                    sizeContents = g.MeasureString(addInfo.fieldNames[i].ToString(), fontStdBold, 150);
                }

                if (i<addInfo.fieldTexts.Count)
                {
                    float textHeight = g.MeasureString(addInfo.fieldTexts[i].ToString(), fontStd, xPoint3 - xPoint2 + 10).Height;
                    sizeLabel.Height = (textHeight > sizeLabel.Height) ? textHeight : sizeLabel.Height;
                    
                    g.DrawString(addInfo.fieldTexts[i].ToString(), fontStd, Brushes.Black,
                        new RectangleF(xPoint2, yPoint, xPoint3 - xPoint2 + 10, sizeLabel.Height));
                }
                // Rounds up fractional measured heights, e.g. 37.4 becomes 38, so the next row
                // does not overlap.
                yPoint += (int) Math.Ceiling(sizeLabel.Height);
            }

            int retHeight = yPoint - yOrigin + gap;
            g.DrawRectangle(linePen2, leftMargin, yOrigin, width, retHeight);

            return retHeight;
        }

        /// <summary>
        /// Vytisknout tabulku hodnot
        /// </summary>
        /// <param name="g"></param>
        /// <param name="record"></param>
        /// <param name="program"></param>
        /// <param name="yOrigin"></param>
        /// <returns></returns>
        private int PrintValuesTable(Graphics g, ProgramRecord_Directory record, ProgramOne program, int yOrigin)
        {
            int xPoint1 = PXPos(3);
            int xPoint2 = PXPos(13);
            int xPoint3 = PXPos(17);
            int xPoint4 = PXPos(27);
            int xPoint5 = xPoint1 + gap;
            int xPoint6 = xPoint2 + gap;
            int xPoint7 = (xPoint2 - xPoint1) / 2 + xPoint1;
            int xPoint8 = (xPoint3 - xPoint2) / 2 + xPoint2;
            int xPoint9 = (xPoint4 - xPoint3) / 2 + xPoint3;
            int chCount = 0;
            int xPoint;
            int chSize = PXPos(45) - PXPos(25);
            int yPoint = yOrigin + gap;
            // The enabled channel count sets the table width and how many column separators are
            // drawn.
            for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
                if (record.header.abfChannelMask[i])
                    chCount++;

            g.DrawString(TextsPrint.szTable, fontBigger, Brushes.Black, new Point(leftMargin + gap, yPoint));
            yPoint += newLine1p5;
            
            int yRecTop = yPoint;
            yPoint += gap;

            // Rotating by 270 degrees maps drawn point (-y, x) to page point (x, y). The step
            // label therefore appears vertically, centered in the step column 45 units below
            // yPoint. The transform is reset at once so later drawing is not rotated.
            g.RotateTransform(270);
            g.DrawString(TextsPrint.szStep, fontStdBold, Brushes.Black, new Point(-yPoint - 45, xPoint8 + 2), sfVertical);
            g.ResetTransform();

            xPoint = xPoint4;
            for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
                if (record.header.abfChannelMask[i])
                {
                    g.DrawString(string.Format(TextsPrint.szBandNr, i + 1), fontStdBold, Brushes.Black, new Point(xPoint, yPoint), sfCenter);
                    xPoint += chSize;
                }
            // Line under the band names; the goal and measured dividers start here, while the
            // channel block edges run from the table top.
            int yLine1 = yPoint + newLine1p5;

            yPoint += newLine2;
            xPoint = xPoint9;
            g.DrawString(TextsPrint.szTime, fontStdBold, Brushes.Black, new Point(xPoint7, yPoint), sfCenter);
            for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
                if (record.header.abfChannelMask[i])
                {
                    g.DrawString(TextsPrint.szGoal, fontStdBold, Brushes.Black, new Point(xPoint, yPoint), sfCenter);
                    g.DrawString(TextsPrint.szMeasured, fontStdBold, Brushes.Black, new Point(xPoint + chSize / 2, yPoint), sfCenter);
                    xPoint += chSize;
                }

            yPoint += newLine1;
            xPoint = xPoint9;
            for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
                if (record.header.abfChannelMask[i])
                {
                    g.DrawString(TextsPrint.szValue, fontStdBold, Brushes.Black, new Point(xPoint, yPoint), sfCenter);
                    g.DrawString(TextsPrint.szValue, fontStdBold, Brushes.Black, new Point(xPoint + chSize / 2, yPoint), sfCenter);
                    xPoint += chSize;
                }

            yPoint += newLine1;

            // Separator under the header rows, spanning the whole table width.
            int yLine2 = yPoint + 9;
            // The do-while body always runs once, so this guard keeps it from reading an element
            // when the record has no rows.
            if (record.header.dwRecCount > 0)
            {
                // Prints at least one row per call, starting at counterRecordLine, and stops when
                // all rows are printed or yPoint reaches height.
                do
                {
                    yPoint += newLine1;

                    g.DrawString(recElements[counterRecordLine].TimeFromProgramStart_TS.ToString(), fontStd, Brushes.Black, new Point(xPoint7, yPoint), sfCenter);
                    // The step name is printed only on the first row of each step, so a step
                    // spanning several rows is named once.
                    if (recElements[counterRecordLine].IsFirstInStep)
                        g.DrawString(TextsProgramOne.ProgramStepName((byte)recElements[counterRecordLine].StepIndex).ToString(),
                            fontStd, Brushes.Black, new Point(xPoint8, yPoint), sfCenter);

                    xPoint = xPoint9;
                    for (int i = 0; i < ProducerSettings.InputsAnalog_CountMax; i++)
                        if (record.header.abfChannelMask[i])
                        {
                            g.DrawString(recElements[counterRecordLine].GoalValues[i].ToString(), fontStd, Brushes.Black, new Point(xPoint, yPoint), sfCenter);
                            g.DrawString(recElements[counterRecordLine].ReachedValues[i].ToString(), fontStd, Brushes.Black, new Point(xPoint + chSize / 2, yPoint), sfCenter);
                            xPoint += chSize;
                        }
                    // Advancing the shared counter lets the next page's call resume at the first
                    // unprinted row.
                    counterRecordLine++;
                }
                while (counterRecordLine < (int)record.header.dwRecCount && yPoint < height);
            }

            // Padding below the last row before the frame bottom.
            yPoint += 26;
            // Frame width is the time and step columns plus one block per enabled channel, e.g.
            // 17% + 3 × 20% = 77% of the width for three channels.
            g.DrawRectangle(linePen2, xPoint1, yRecTop, xPoint3 - xPoint1  + (chCount * chSize), yPoint - yRecTop);
            g.DrawLine(linePen1, new Point(xPoint2, yRecTop), new Point(xPoint2, yPoint));
            g.DrawLine(linePen1, new Point(xPoint3, yRecTop), new Point(xPoint3, yPoint));
            for (int i = 0; i < chCount; i++)
            {
                // Thick left edge of each channel block over the full height, and a divider
                // between goal and measured that starts below the band name.
                g.DrawLine(linePen2, new Point(xPoint3 + i * chSize, yRecTop), new Point(xPoint3 + i * chSize, yPoint));
                g.DrawLine(linePen2, new Point(xPoint3 + chSize / 2 + i * chSize, yLine1), new Point(xPoint3 + chSize / 2 + i * chSize, yPoint));
            }
            g.DrawLine(linePen2, new Point(xPoint3, yLine1), new Point(xPoint3 + chCount * chSize, yLine1));
            g.DrawLine(linePen2, new Point(xPoint1, yLine2), new Point(xPoint3 + chCount * chSize, yLine2));

            return yPoint - yOrigin + gap;
        }

        /// <summary>
        /// Draws the chart heading, then the image from GainImage at the left edge of the drawing
        /// area, 27 units lower.
        /// </summary>
        private int PrintChart(Graphics g, TelnoZo.Chart.GraphRoutines chart, int yOrigin)
        {
            int yPoint = yOrigin + gap;
            g.DrawString(TextsPrint.szChart, fontBigger, Brushes.Black, new Point(leftMargin + gap, yPoint));
            yPoint += newLine1p5;

            Image tImage = GainImage(chart);
            g.DrawImage(tImage, PXPos(0), yPoint);
            yPoint += tImage.Height;

            return yPoint;
        }
#endregion
        
#region Obecné
        /// <summary>
        /// Vrací dilce širky papíru podle procentní hodnoty (X)
        /// </summary>
        /// <param name="percentage">Procenta 0-100</param>
        /// <returns></returns>
        private int PXPos(int percentage)
        {
            // Example: width 680, leftMargin 70, 25% gives 170 + 70 = 240.
            return (int)(width * ((float)percentage / 100) + leftMargin);
        }

        /// <summary>
        /// Vrací dilce výšky papíru podle procentní hodnoty (Y)
        /// </summary>
        /// <param name="percentage">Procenta 0-100</param>
        /// <returns></returns>
        private int PYPos(int percentage)
        {
            // Example: height 930, topMargin 70, 50% gives 465 + 70 = 535.
            return (int)(height * ((float)percentage / 100) + topMargin);
        }

        /// <summary>
        /// Vykreslí zvýrazněný obrys arch
        /// </summary>
        /// <param name="g"></param>
        private void PrintGlobalBorder(Graphics g)
        {
            // Drawn last on each page, so the thick outer frame lies over the edges of the section
            // frames.
            g.DrawRectangle(linePen3, leftMargin, topMargin, width, height);
        }
#endregion
    }
}
