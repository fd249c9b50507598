/*
 * Prints one recorded program run as a paged report: a framed header with logo and title, a record
 * summary box, optional user-supplied fields, an optional table of elapsed time, goal and measured
 * values, and an optional chart. OnPrintPage lays each page out top to bottom. Each Print helper
 * draws at a given y and returns the height it used, so the caller can advance. The shared
 * counterRecordLine carries the next table row from page to page. OnBeginPrint resets it and the
 * page counter, so the document can be printed again. Later pages repeat the header, continue the
 * table and place the chart when it fits.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using TelnoZo.Chart;
using TelnoZo.Controlers;
using TelnoZo.Controlers.R251M;
using SelnoNex.Clock;

namespace TelnoZo.RxCommander.R251M
{
	public partial class Record_PrintDocument_R251M :
		System.Drawing.Printing.PrintDocument
	{
#region Layout constants
		protected const string	fontStdName		= "Arial";
		protected const string	fontTitleName	= "Arial Black";

		protected const int logoWidth		= 99;
		protected const int logoHeight		= 30;

		protected const int gap				= 8;
		/// <summary>
		/// Vertical advances in pixels: one, one and a half, and two standard text lines.
		/// </summary>
		protected const int newLine1		= 18;
		protected const int newLine1p5		= 27;
		protected const int newLine2		= 36;

		protected const int topMarginAdjust	= 30;		//following margins are 30px into paper
		protected const int leftMarginAdjust= 30;
#endregion

#region Layout resources
		protected Font	fontStd, fontStdBold;
		protected Font	fontBigger, fontTitle;
		protected Pen		linePen1, linePen2, linePen3;
		protected StringFormat sfCenter;
#endregion

#region Helper variables
		protected int leftMargin;
		protected int topMargin;
		protected int width;
		protected int height;
		
		/// <summary>
		/// The y just below the header on page 1; later pages compare against it to tell whether
		/// anything besides the header has been drawn yet.
		/// </summary>
		protected int yPos_startNewPage;

		protected int currentPage=0;
		/// <summary>
		/// Index of the next data row for the table; it survives between pages so the table resumes
		/// where the previous page stopped.
		/// </summary>
		protected int counterRecordLine=0;

		/// <summary>
		/// Width over height of the on-screen chart, used to estimate the printed chart's height
		/// from the page width.
		/// </summary>
		private float chartRatio=1.0f;
#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imList;
		
		private int serial;
		private ProgramRecords record;
		private ProgramOne program;
		private GraphRoutines graph;
		
		//required info that may not be entered by Control panel
		private AdditionalPrintInfo addInfo;

#region Initialization
		public Record_PrintDocument_R251M(int sn, 
			ProgramRecords	rec, ProgramOne prg, 
			GraphRoutines gr, 
			AdditionalPrintInfo moreInfo)
		{
			serial = sn;
			record = rec;
			program = prg;
			graph = gr;
			addInfo = moreInfo;
			chartRatio = (float)(gr.GraphReference.Width) / (float)(gr.GraphReference.Height);

			linePen1 = new Pen(Color.Black, 0.75f);
			linePen2 = new Pen(Color.Black, 1.5f);
			linePen3 = new Pen(Color.Black, 2.25f);
			fontStd = new Font(fontStdName,10.0f);
			fontStdBold = new Font(fontStdName,10.0f, FontStyle.Bold);
			fontBigger = new Font(fontStdName, 13.0f, FontStyle.Bold);
			fontTitle = new Font(fontTitleName, 15.0f);
			sfCenter = new StringFormat();
			sfCenter.Alignment = StringAlignment.Center;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Record_PrintDocument_R251M));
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
		protected override void  OnBeginPrint(System.Drawing.Printing.PrintEventArgs ev)
		{
			base.OnBeginPrint(ev);
			// Reset for each print job so a repeated Print starts at page 1 and at the first table
			// row.
			this.currentPage = 0;
			this.counterRecordLine = 0;
		}

		protected override void OnPrintPage(PrintPageEventArgs ev)
		{
			base.OnPrintPage (ev);
			//we are going to cache these values for all methods
			leftMargin = ev.MarginBounds.Left - leftMarginAdjust;
			topMargin = ev.MarginBounds.Top - topMarginAdjust;
			// Left and top move 30 px outward while width and height grow by the same amount, so
			// the right and bottom edges stay on the margin bounds; e.g. a margin box at left 100
			// with width 650 gives leftMargin 70 and width 680.
			width = ev.MarginBounds.Width + leftMarginAdjust;
			height = ev.MarginBounds.Height + topMarginAdjust;

			this.currentPage++;
			int yOrigin;
			yOrigin = topMargin;
			/*
			 * PAGE 1
			 * */
			if( currentPage == 1 )
			{
				//print first-page header
				yOrigin += PrintHeader(ev.Graphics);
				// Recorded after the header so later pages can tell whether the chart would land
				// on an otherwise empty page.
				yPos_startNewPage = yOrigin;
				//print record information; starts and ends with a blank line
				yOrigin += PrintRecordInfo(ev.Graphics, record, yOrigin);
				//print additional fields
				if(addInfo.PrintAdditional)
					yOrigin += PrintAdditionalInfo(ev.Graphics, addInfo, yOrigin);
                //if user wants to print tables and some records are exported...
				if(addInfo.PrintTable)
				{
					yOrigin += PrintValuesTable(ev.Graphics, record, program, yOrigin);
					
					// Rows left over request another page, which resumes at counterRecordLine.
					if(counterRecordLine < record.data.Count)
						ev.HasMorePages = true;
				}
				// The chart's printed height is estimated as (width-30)/chartRatio; e.g. width 690
				// and ratio 2 need more than 330 px left, otherwise another page is requested for
				// the chart.
				if(addInfo.PrintChart)
					//print chart if it fits; otherwise notice it
					if((height-yOrigin) > ((width-30)/chartRatio))
						yOrigin += PrintChart(ev.Graphics, graph, yOrigin);
					else
						ev.HasMorePages = true;

				PrintGlobalBorder(ev.Graphics);
			}
			else
			/*
			 * Other pages
			 * */
			{
				//print small header
				yOrigin += PrintHeader(ev.Graphics);
				// Only pages with rows still pending draw a table section.
				if(addInfo.PrintTable)
				{
					//if there are records
					if(counterRecordLine < record.data.Count)
					{
						yOrigin += PrintValuesTable(ev.Graphics, record, program, yOrigin);
						
						if(counterRecordLine < record.data.Count)
							ev.HasMorePages = true;
					}
				}
				// If the chart does not fit although only the header is on this page, another page
				// would not help, so a message is shown and no further page is requested.
				if(addInfo.PrintChart)
					//print chart if it fits; otherwise notice it
					if((height-yOrigin) > ((width-30)/chartRatio))
						yOrigin += PrintChart(ev.Graphics, graph, yOrigin);
					else
						//if (started on new page) notice
						if(yOrigin <= yPos_startNewPage )							
							MessageBox.Show(TextsPrint.szErrChartHighText);
						else
							ev.HasMorePages = true;

				PrintGlobalBorder(ev.Graphics);
			}
			//page's end
		}
		//Print functions; return each used height; execute page changes
		private int PrintHeader(Graphics g)
		{
			// Fixed header box height, which is also the value returned to advance the caller.
			int headerHeight = 45; 
			g.DrawRectangle(linePen2, 
				leftMargin, topMargin, 
				width, headerHeight);

			string img = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar +
				"PrintLogo.jpg";
			// The logo is read from PrintLogo.jpg in the current working directory; a missing file
			// is turned into an exception so that it and a file that fails to load share the
			// fallback to the first embedded image, if the list has any.
			try
			{
				if(File.Exists(img))
					g.DrawImage(Image.FromFile(img),
						leftMargin+gap, topMargin+gap, logoWidth, logoHeight);
				else
					throw new Exception("PrintLogo not found or corrupted.");
			}
			catch
			{
				if(imList.Images.Count > 0)
					g.DrawImage(imList.Images[0],
						leftMargin+gap, topMargin+gap, logoWidth, logoHeight);
			}

			// The title starts at 17% of the printable width, to the right of the logo.
			g.DrawString(TextsPrint.szSheetTitle, 
				fontTitle, Brushes.Black, new Point(PXPos(17)+gap, topMargin+gap));
			return headerHeight;
		}
		private int PrintRecordInfo(Graphics g, ProgramRecords record, int yOrigin)
		{
			// Labels start at the left edge and values at 25%; the second label and value pair
			// sits at 50% and 75%.
			int curY = yOrigin + gap,
				xOrigin = leftMargin + gap,
				xCol1 = PXPos(25),
				xCol2 = PXPos(50),
				xCol3 = PXPos(75);

			g.DrawString(TextsPrint.szRecordInfo, fontBigger, Brushes.Black, new Point(xOrigin, curY));
			curY += newLine1p5;
			
			g.DrawString(TextsPrint.szSerialNum, fontStdBold, Brushes.Black, new Point(xOrigin, curY));
			g.DrawString(serial.ToString(), fontStd, Brushes.Black, new Point(xCol1, curY));
			
			g.DrawString(TextsPrint.szRecordCreated, fontStdBold, Brushes.Black, new Point(xCol2, curY));
			g.DrawString(ClockConvertors.ConvertSecondsToTime(record.header.dwRecordTime).ToString(), 
				fontStd, Brushes.Black, new Point(xCol3, curY));

			curY += newLine1;

			g.DrawString(TextsPrint.szRecordIndex, fontStdBold, Brushes.Black, new Point(xOrigin, curY));
			// The stored index is zero-based; it is shown counting from 1.
			g.DrawString((record.header.bRecordIndex+1).ToString(), fontStd, Brushes.Black, new Point(xCol1, curY));
			
			g.DrawString(TextsPrint.szRecordInterval, fontStdBold, Brushes.Black, new Point(xCol2, curY));
			g.DrawString(record.header.bRecordInterval.ToString() + " min", fontStd, Brushes.Black, new Point(xCol3, curY));
			curY += newLine1;

			g.DrawString(TextsPrint.szProgramNum, fontStdBold, Brushes.Black, new Point(xOrigin, curY));
			g.DrawString(record.header.bProgramNumber.ToString(), fontStd, Brushes.Black, new Point(xCol1, curY));
			
			g.DrawString(TextsPrint.szRecordLength, fontStdBold, Brushes.Black, new Point(xCol2, curY));
			// Duration counts the intervals between samples, one fewer than wLength, and is 0 for
			// an empty or non-valid record; e.g. wLength 13 at 5 min gives 12*5*60 = 3600 s.
			uint intervalCount=(record.header.wLength>0 && record.header.bValidity==EProgramRecordValidity.valid)?(uint)(record.header.wLength-1):0;
			g.DrawString(ClockConvertors.ConvertSecondsToElapsedTimeHMS(intervalCount * record.header.bRecordInterval * 60), 
				fontStd, Brushes.Black, new Point(xCol3, curY));

			curY += newLine1;

			// The height includes a bottom gap; with the three data rows it is 8+27+3*18+8 = 97
			// px.
			int yHeight = curY - yOrigin + gap;
			g.DrawRectangle(linePen2, leftMargin, yOrigin, width, yHeight);
			
			return yHeight;
		}
		
		private int PrintAdditionalInfo(Graphics g, AdditionalPrintInfo addInfo, int yOrigin)
		{
			// Names sit between the left edge and the Stop percentage, texts from there to the
			// right edge.
			int xLeftMargin = leftMargin + gap,
				xDividerMargin = this.PXPos(addInfo.Stop),
				xRightMargin = this.PXPos(100);
			int curY = yOrigin + gap;
			
			g.DrawString(TextsPrint.szAdditional, fontBigger, Brushes.Black, new Point(xLeftMargin, curY));
			curY += newLine1p5;

			// LinesToPrint may exceed either list; a missing name or text is simply left out of
			// that row.
			for(int i=0; i<addInfo.LinesToPrint; i++)
			{
				SizeF nameSize = new SizeF(0.0f, 0.0f);
				if(i < addInfo.fieldNames.Count)
				{
					nameSize.Height = newLine1;

					g.DrawString(addInfo.fieldNames[i].ToString(), 
						fontStdBold, Brushes.Black, 
						new Rectangle(xLeftMargin, curY,
							xDividerMargin - xLeftMargin + 10, newLine1));
				}
				if(i < addInfo.fieldTexts.Count)
				{
					// A row is as tall as its wrapped text, or one line if a name is present,
					// whichever is larger; a row with neither takes no height.
					float tally = g.MeasureString(addInfo.fieldTexts[i].ToString(),
						fontStd, xRightMargin - xDividerMargin + 10).Height;
					nameSize.Height = (tally>nameSize.Height)?tally:nameSize.Height;

					g.DrawString(addInfo.fieldTexts[i].ToString(), 
						fontStd, Brushes.Black, 
						new RectangleF(xDividerMargin, curY,
							xRightMargin - xDividerMargin + 10, nameSize.Height));
				}

				// Rounded up so fractional heights never make rows overlap.
				curY += (int)Math.Ceiling(nameSize.Height);

			}	//for i<printfields
			int yHeight = curY - yOrigin + gap;
			g.DrawRectangle(linePen2, leftMargin, yOrigin, width, yHeight);
				
			return yHeight;
		}

		/// <summary>
		/// Draws the table section from yOrigin and returns its height. Rows begin at
		/// counterRecordLine, which it advances, and stop at the last row or once curY reaches
		/// height, leaving the rest for the next page. Columns span 10–20%, 20–32% and 32–44% of
		/// the width, with text centred by sfCenter.
		/// </summary>
		private int PrintValuesTable(Graphics g,
			ProgramRecords record, ProgramOne program,
			int yOrigin)
		{
			//table margins
			int xTableLeft = PXPos(10),
				xDivider1 = PXPos(20),
				xDivider2 = PXPos(32),
				xTableRight = PXPos(44),
				xTimeCenter = (xDivider1 - xTableLeft)/2 + xTableLeft,
				xGoalCenter = (xDivider2 - xDivider1)/2 + xDivider1,
				xMeasuredCenter = (xTableRight - xDivider2)/2 + xDivider2;

			int curY = yOrigin + gap;
			g.DrawString(TextsPrint.szTable, fontBigger, Brushes.Black, new Point(leftMargin+gap, curY));
			curY += newLine1p5;

			int yTableTop = curY;
			//table headers - three columns
			curY = yTableTop + gap;
			g.DrawString(TextsPrint.szTime, fontStdBold, Brushes.Black, new Point(xTimeCenter, curY), sfCenter);
			g.DrawString(TextsPrint.szGoal, fontStdBold, Brushes.Black, new Point(xGoalCenter, curY), sfCenter);
			g.DrawString(TextsPrint.szMeasured, fontStdBold, Brushes.Black, new Point(xMeasuredCenter, curY), sfCenter);
			curY += newLine1;
			g.DrawString(TextsPrint.szValue, fontStdBold, Brushes.Black, new Point(xGoalCenter, curY), sfCenter);
			g.DrawString(TextsPrint.szValue, fontStdBold, Brushes.Black, new Point(xMeasuredCenter, curY), sfCenter);
			curY += newLine1;
			// The header rule sits halfway into the gap before the first data row, since each row
			// first advances curY by 18.
			int yMiddleHeaderDash = curY+9;
			// Goal values are indexed by elapsed minutes, not by row; a time past the array prints
			// "-".
			int[] goalValues = RecordExporter.EnumerateGoalValues(record, program);
			int seconds=0;
			/* This interval won't be printed if there is no record
			 * (Loop possibility test does it implicitly) */
			
			if (record.data.Count>0) do
			{
				// Elapsed time follows from the row index; e.g. interval 5 at row 3 gives 900 s,
				// which reads goal index 900/60 = 15.
				seconds = record.header.bRecordInterval * 60 * this.counterRecordLine;			
				curY += newLine1;
				g.DrawString(ClockConvertors.ConvertSecondsToElapsedTimeHMS((uint)seconds), fontStd, Brushes.Black, 
					new Point(xTimeCenter, curY), sfCenter);
				if (seconds / 60 < goalValues.Length)
					g.DrawString(goalValues[seconds / 60].ToString(), fontStd, Brushes.Black, new Point(xGoalCenter, curY), sfCenter);
				else
					g.DrawString("-", fontStd, Brushes.Black, new Point(xGoalCenter, curY), sfCenter);
				
				g.DrawString(record.data[this.counterRecordLine++].ToString(),
					fontStd, Brushes.Black, new Point(xMeasuredCenter, curY),sfCenter);
			} while (this.counterRecordLine < record.data.Count && curY < height); //Printing area high test
			// Bottom padding below the last row before the frame and dividers are drawn to curY.
			curY += 26;
			//right borders and lines
			g.DrawRectangle(linePen2, xTableLeft, yTableTop, xTableRight-xTableLeft, curY-yTableTop);
			g.DrawLine(linePen1, new Point(xDivider1, yTableTop), new Point(xDivider1, curY));
			g.DrawLine(linePen1, new Point(xDivider2, yTableTop), new Point(xDivider2, curY));
			// The line under the two-row column header.
			g.DrawLine(linePen2, new Point(xTableLeft, yMiddleHeaderDash), new Point(xTableRight, yMiddleHeaderDash));
				
			return curY - yOrigin + gap;
		}

		/// <summary>
		/// Draws the chart title, then the image from GainImage at the left edge below it.
		/// </summary>
		private int PrintChart(Graphics g, GraphRoutines chart, int yOrigin)
		{
			int curY = yOrigin + gap;
			g.DrawString(TextsPrint.szChart, fontBigger, Brushes.Black, new Point(leftMargin+gap, curY));
			curY += newLine1p5;

			Image img = GainImage(chart);
			g.DrawImage(img, this.PXPos(0), curY);
            curY += img.Height;

			return curY;
		}

		/// <summary>
		/// Maps a percentage of the printable width to an x coordinate; e.g. leftMargin 70, width
		/// 680 and 25% give 170+70 = 240.
		/// </summary>
		private int PXPos(int percentage)
		{
			return (int)(this.width * ((float)percentage / 100.0f) + this.leftMargin);
		}
		/// <summary>
		/// Vertical counterpart of PXPos, measured from topMargin over height.
		/// </summary>
		private int PYPos(int percentage)
		{
			return (int)(this.height * ((float)percentage / 100.0f) + this.topMargin);
		}
		
		/// <summary>
		/// The thickest pen frames the whole adjusted printable area after the page content.
		/// </summary>
		private void PrintGlobalBorder(Graphics g)
		{
			g.DrawRectangle(linePen3,
				leftMargin, topMargin,
				width, height); 
		}
	}
}
