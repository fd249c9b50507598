/*
 * Draws controller programs and their measured progress on a ZedGraph control. Each of up to four
 * bands has its own point lists: the program outline, an end-segment tail and the measured
 * progress. Two shared lists hold horizontal relay or limit lines. A constructor styles the pane,
 * and an init routine hands these same list objects to AddCurve. After that, the populate and
 * AddProgressPoint methods only clear and refill the lists and then call RefreshGraph.
 * ChartListsInit must therefore run before any init routine, and a chart is normally populated
 * first and then fed progress points as measurements arrive.
 */
using System;
using System.Linq;
using ZedGraph;
using TelnoZo.Controlers.R500;
using System.Collections;
using System.Drawing;
using TelnoZo.RxCommander;
using TelnoZo.RxCommander.Base;
using TelnoZo.Controlers.Base;
using TelnoZo.Controlers.MR51.equiterm;
using TelnoZo.Controlers.MR51;
using System.Windows.Forms;
using SelnoNex.Clock;
using static TelnoZo.Chart.TextsChart;

namespace TelnoZo.Chart
{
    #region Main class
    public class GraphRoutines
    {
        #region Constants
        /// <summary>
        /// BAND_COUNT sizes every per-band array, so valid band indexes are 0 to 3, which are the
        /// values of BAND_1 to BAND_4.
        /// </summary>
        public const byte BAND_COUNT = 4;
        public const byte BAND_1 = 0;
        public const byte BAND_2 = 1;
        public const byte BAND_3 = 2;
        public const byte BAND_4 = 3;
        #endregion

        #region Private members
        /// <summary>
        /// The control passed in; every curve, axis and refresh goes through its GraphPane.
        /// </summary>
        ZedGraphControl MyGraph;
        /// <summary>
        /// programCurve and progressCurve are reassigned for each band in ChartInit, so after init
        /// they refer only to the last band's curves.
        /// </summary>
        LineItem programCurve, progressCurve, endSegmentCurve, RelayOnCurve, RelayOffCurve;
        /// <summary>
        /// This is 60 when the controller counts in minutes and 1 otherwise. It multiplies step
        /// times and normalized progress X, and it divides axis values in XScaleFormatEvent.
        /// </summary>
        byte bTimeMultiplier;
        /// <summary>
        /// Holds the ticks of the first label drawn, which XScaleFormatEvent_RecordSameBase records
        /// at index 0 and subtracts from later labels.
        /// </summary>
        long lSameBaseOffset;
        /// <summary>
        /// Starts at 0, so a first IsNextStep call with step 0 reports no change.
        /// </summary>
        byte _bLastStep;

        PointPairList HighlightList = new PointPairList();
        /// <summary>
        /// For each band, point 0 is the start and each AddSegment call appends one point, with X
        /// as the running total time.
        /// </summary>
        PointPairList[] SegmentList = new PointPairList[BAND_COUNT];
        /// <summary>
        /// Holds the tail drawn after the last step. Only band 0's list is given a curve, in
        /// SetEndSegmentVisible.
        /// </summary>
        PointPairList[] EndSegmentList = new PointPairList[BAND_COUNT];
        PointPairList[] ProgressList = new PointPairList[BAND_COUNT];
        /// <summary>
        /// The relay or limit lists each hold two points that form one horizontal line, rebuilt by
        /// Relay_Visualize.
        /// </summary>
        PointPairList RelayOnList = new PointPairList();
        PointPairList RelayOffList = new PointPairList();

        /// <summary>
        /// Filled from RxSettings in ChartListsInit for all four bands, whatever the installed
        /// count.
        /// </summary>
        Color[] bandColors = new Color[BAND_COUNT];
        Color[] bandProgressColors = new Color[BAND_COUNT];
        Color RelayOnColor = new Color();
        Color RelayOffColor = new Color();

        /// <summary>
        /// Set only by the first constructor; the chart-type constructor leaves it at 0.
        /// </summary>
        public readonly byte bBandsCount;

        /// <summary>
        /// When true, CheckEndSegment moves the last end-segment point right to the newest progress
        /// time.
        /// </summary>
        bool IsEndSegmentNeverEnding = false;

        #endregion

        #region properties
        /// <summary>
        /// FixProgressPosition adds this value divided by 60 to every program and end-segment X.
        /// Populate_Chart_R251M sets it to 0 unless recording started from the beginning.
        /// </summary>
        private int _iFirstSegmentOffset = 0;
        public int iFirstSegmentOffset
        {
            get { return _iFirstSegmentOffset; }
            set { _iFirstSegmentOffset = value; }
        }

        /// <summary>
        /// Stores the step and returns true only when it differs from the one stored before. For
        /// example, calls with 1, 1, 2 return true, false, true.
        /// </summary>
        public bool IsNextStep(byte bActualStep)
        {
            if (bActualStep != _bLastStep)
            {
                _bLastStep = bActualStep;
                return true;
            }
            else
                return false;
        }

        public ZedGraphControl GraphReference { get { return MyGraph; } }
        #endregion

        #region Consructor
        /// <summary>
        /// Only the reference to the control is kept. ChartListsInit has to run before ChartInit,
        /// because ChartInit passes SegmentList and ProgressList entries and the band colours to
        /// AddCurve. A bBandsInstalled value above BAND_COUNT would index past these arrays.
        /// </summary>
        public GraphRoutines(ref ZedGraphControl zedGraphControl1, byte bBandsInstalled, EControlerTimeUnits sTimeUnits)
        {
            bBandsCount = bBandsInstalled;
            MyGraph = zedGraphControl1;
            if (sTimeUnits == EControlerTimeUnits.MINUTES)
                bTimeMultiplier = 60;
            else
                bTimeMultiplier = 1;
            ChartListsInit();

            // Zoom and pan are turned off, so the axes stay as AxisChange and RefactorXScale set
            // them.
            MyGraph.IsEnableHZoom = false;
            MyGraph.IsEnableHPan = false;
            MyGraph.IsEnableVPan = false;
            MyGraph.IsEnableVZoom = false;
            MyGraph.IsAntiAlias = false;
            MyGraph.GraphPane.Border.IsVisible = false;

            // Both grids are drawn dashed, with the minor grid in light grey under the major one.
            MyGraph.GraphPane.XAxis.MajorGrid.DashOff = 2;
            MyGraph.GraphPane.YAxis.MajorGrid.DashOff = 2;

            MyGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
            MyGraph.GraphPane.YAxis.MajorGrid.IsVisible = true;

            MyGraph.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(230, 230, 230);
            MyGraph.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(230, 230, 230);

            MyGraph.GraphPane.XAxis.MinorGrid.DashOff = 2;
            MyGraph.GraphPane.YAxis.MinorGrid.DashOff = 2;

            MyGraph.GraphPane.XAxis.MinorGrid.IsVisible = true;
            MyGraph.GraphPane.YAxis.MinorGrid.IsVisible = true;

            // Hooks up the h:mm axis labels. The chart-type constructor attaches them only for
            // R251M charts.
            MyGraph.GraphPane.XAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(this.XScaleFormatEvent);
            ChartInit(bBandsInstalled);
        }

        /// <summary>
        /// The multiplier is fixed at 60 here, and chartType picks which curves are attached.
        /// Record charts get sRecordConstants.max_selected_items progress curves.
        /// </summary>
        public GraphRoutines(ref ZedGraphControl zedGraphControl1, ChartType chartType)
        {
            MyGraph = zedGraphControl1;
            ChartListsInit();
            bTimeMultiplier = 60;

            MyGraph.IsEnableHZoom = false;
            MyGraph.IsEnableHPan = false;
            MyGraph.IsEnableVPan = false;
            MyGraph.IsEnableVZoom = false;
            MyGraph.GraphPane.Border.IsVisible = false;

            MyGraph.GraphPane.XAxis.MajorGrid.DashOff = 2;
            MyGraph.GraphPane.YAxis.MajorGrid.DashOff = 2;

            MyGraph.GraphPane.XAxis.MajorGrid.IsVisible = true;
            MyGraph.GraphPane.YAxis.MajorGrid.IsVisible = true;

            MyGraph.GraphPane.XAxis.MinorGrid.Color = Color.FromArgb(230, 230, 230);
            MyGraph.GraphPane.YAxis.MinorGrid.Color = Color.FromArgb(230, 230, 230);

            MyGraph.GraphPane.XAxis.MinorGrid.DashOff = 2;
            MyGraph.GraphPane.YAxis.MinorGrid.DashOff = 2;

            MyGraph.GraphPane.XAxis.MinorGrid.IsVisible = true;
            MyGraph.GraphPane.YAxis.MinorGrid.IsVisible = true;

            // Every type not listed falls back to a single-band default chart.
            switch (chartType)
            {
                case ChartType.PROGRAM_MR51E:
                    ChartInit_MR51e();
                    break;
                case ChartType.RECORD_MR51E:
                    ChartInit_MR51e_Record(sRecordConstants.max_selected_items);
                    break;
                case ChartType.PROGRAM_R251:
                    ChartInit_R251();
                    break;
                case ChartType.PROGRAM_R251M:
                    ChartInit_R251M();
                    MyGraph.GraphPane.XAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(this.XScaleFormatEvent);
                    break;
                default:
                    ChartInit(1);
                    break;
            }
        }

        /// <summary>
        /// Lists are created for all four bands, so any band index from 0 to 3 can be read or
        /// written even when fewer bands are installed.
        /// </summary>
        private void ChartListsInit()
        {
            for (byte i = 0; i < BAND_COUNT; i++)
            {
                SegmentList[i] = new PointPairList();
                EndSegmentList[i] = new PointPairList();
                ProgressList[i] = new PointPairList();
                bandColors[i] = RxSettings.Settings.Colors.Bands[i].Program;
                bandProgressColors[i] = RxSettings.Settings.Colors.Bands[i].Progress;
            }

            // These colours are used by both the R251 relay lines and the MR51 limit lines.
            RelayOnColor = Color.Green;
            RelayOffColor = Color.Firebrick;
        }
        #endregion

        #region External functions
        /// <summary>
        /// Turns an axis value into h:mm. The value is divided by the multiplier and truncated to
        /// whole minutes, then split into hours and minutes, with the sign handled separately. For
        /// example, 5400 with a multiplier of 60 gives 90 minutes and "1:30", and -90 with a
        /// multiplier of 1 gives "-1:30".
        /// </summary>
        public string XScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            Int32 h = 0;
            Int32 m = 0;
            bool fIsNegative = false;

            if (val < 0)
            {
                val = -val;
                fIsNegative = true;
            }

            m = (int)(val / bTimeMultiplier);
            h = m / 60;
            m -= (h * 60);
            return (fIsNegative ? "-" : "") + h.ToString() + ":" + m.ToString("00");
        }

        /// <summary>
        /// DATE switches to a date axis with a two-line day and time format. DATE_SAME_BASE only
        /// swaps the label handler and keeps the current axis type. Any other value returns to
        /// linear, automatic labels.
        /// </summary>
        public void SetXAxisFormat(eAxisType tAxis)
        {
            switch (tAxis)
            {
                case eAxisType.DATE:
                    {
                        MyGraph.GraphPane.XAxis.ScaleFormatEvent -= new Axis.ScaleFormatHandler(this.XScaleFormatEvent_RecordSameBase);
                        // Removing a handler that was never attached does nothing in C#, so this
                        // removal is harmless on a first call.
                        MyGraph.GraphPane.XAxis.Type = AxisType.Date;
                        MyGraph.GraphPane.XAxis.Scale.Format = "dd-MM-yy " + System.Environment.NewLine + " HH:mm:ss";

                        break;
                    }
                case eAxisType.DATE_SAME_BASE:
                    {
                        // Any earlier handler is removed before adding, so at most one is attached
                        // and the DATE case removes it with a single call.
                        MyGraph.GraphPane.XAxis.ScaleFormatEvent -= new Axis.ScaleFormatHandler(this.XScaleFormatEvent_RecordSameBase);
                        MyGraph.GraphPane.XAxis.ScaleFormatEvent += new Axis.ScaleFormatHandler(this.XScaleFormatEvent_RecordSameBase);

                        break;
                    }
                default:
                    {
                        MyGraph.GraphPane.XAxis.Type = AxisType.Linear;
                        MyGraph.GraphPane.XAxis.Scale.FormatAuto = true;
                        break;
                    }
            }
            RefreshGraph();
        }

        /// <summary>
        /// Sets the titles, uniform font sizes and a borderless legend, then redraws.
        /// </summary>
        public void SetLabels(string szTitle, string szXAxis, string szYAxis)
        {
            GraphPane graphPane = MyGraph.GraphPane;

            graphPane.Title.Text = szTitle;
            graphPane.Title.FontSpec.Size = 15;
            graphPane.XAxis.Title.Text = szXAxis;
            graphPane.YAxis.Title.Text = szYAxis;

            graphPane.XAxis.Title.FontSpec.Size = 15;
            graphPane.XAxis.Title.FontSpec.IsBold = false;
            graphPane.YAxis.Title.FontSpec.Size = 15;
            graphPane.YAxis.Title.FontSpec.IsBold = false;
            graphPane.Legend.IsVisible = true;
            graphPane.Legend.FontSpec.Size = 12;
            graphPane.Legend.Border.IsVisible = false;

            RefreshGraph();
        }

        /// <summary>
        /// Combines the time the record was taken, converted by ClockConvertors, with the program
        /// number. dwSerialNumber does not appear in the text.
        /// </summary>
        public string BuildTitle(UInt32 dwTime, byte bProgramNumber, UInt32 dwSerialNumber)
        {
            return CommonTexts.aszRecordTaken + " " + ClockConvertors.ConvertSecondsToTimeDMYHM(dwTime) + ", " + CommonTexts.aszProgramNumber + " " + bProgramNumber.ToString();
        }

        /// <summary>
        /// Default charting
        /// </summary>
        private void ChartInit(byte bBandsInstalled)
        {
            // Each installed band gets a dotted program curve with plus symbols and a smooth
            // measured curve. Labels get a 1-based band number only when there is more than one
            // band.
            for (byte i = 0; i < bBandsInstalled; i++)
            {
                if (bBandsInstalled == 1)
                {
                    programCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszProgram, SegmentList[i], bandColors[i], SymbolType.Plus);
                    progressCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszMeasured, ProgressList[i], bandProgressColors[i], SymbolType.Default);
                }
                else
                {
                    programCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszProgram + (i + 1).ToString(), SegmentList[i], bandColors[i], SymbolType.Plus);
                    progressCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszMeasured + (i + 1).ToString(), ProgressList[i], bandProgressColors[i], SymbolType.Default);
                }


                programCurve.Line.IsAntiAlias = true;
                programCurve.Line.Width = 2;
                programCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;

                progressCurve.Line.IsSmooth = true;
                progressCurve.Line.IsAntiAlias = true;
                progressCurve.Line.Width = 1;
                progressCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            }

            // The chart background is a two-colour gradient at the configured angle when
            // UseGradient is set, and a plain fill otherwise.
            if (RxSettings.Settings.Colors.UseGradient)
                MyGraph.GraphPane.Chart.Fill = new Fill(RxSettings.Settings.Colors.Graph1, RxSettings.Settings.Colors.Graph2, (float)RxSettings.Settings.Colors.GradientAngle);
            else
                MyGraph.GraphPane.Chart.Fill = new Fill(RxSettings.Settings.Colors.Graph1);

            // Tics are drawn outside the axes and not repeated on the opposite side.
            MyGraph.GraphPane.XAxis.MajorTic.IsInside = false;
            MyGraph.GraphPane.XAxis.MajorTic.IsOpposite = false;
            MyGraph.GraphPane.XAxis.MinorTic.IsInside = false;
            MyGraph.GraphPane.XAxis.MinorTic.IsOpposite = false;

            MyGraph.GraphPane.YAxis.MajorTic.IsInside = false;
            MyGraph.GraphPane.YAxis.MinorTic.IsInside = false;
            MyGraph.GraphPane.YAxis.MajorTic.IsOpposite = false;
            MyGraph.GraphPane.YAxis.MinorTic.IsOpposite = false;
        }

        /// <summary>
        /// The curve is created only once. Passing false leaves an existing curve in place. The
        /// curve always shows EndSegmentList[0] in band 0's colour.
        /// </summary>
        public void SetEndSegmentVisible(bool val, string caption)
        {
            if (val && endSegmentCurve == null)
            {
                endSegmentCurve = MyGraph.GraphPane.AddCurve(caption, EndSegmentList[0], bandColors[0], SymbolType.Default);
                endSegmentCurve.IsVisible = true;
                endSegmentCurve.Line.IsAntiAlias = true;
                endSegmentCurve.Line.IsSmooth = true;
                endSegmentCurve.Line.IsVisible = true;
                endSegmentCurve.Line.Width = 1;
                endSegmentCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            }
        }

        /// <summary>
        /// Appends a point at the previous X plus iTime. On an empty list it first adds a start
        /// point (0, 25). For example, on an empty band, AddSegment(60, 600, 0) gives (0,25) and
        /// (600,60), and then AddSegment(60, 300, 0) adds (900,60).
        /// </summary>
        public void AddSegment(int iTemp, int iTime, byte bBand)
        {
            int iLastVal = 0;
            if (SegmentList[bBand].Count != 0)
                iLastVal = Convert.ToInt32(SegmentList[bBand][SegmentList[bBand].Count - 1].X);
            else
                SegmentList[bBand].Add(0, 25);

            SegmentList[bBand].Add(iLastVal + iTime, iTemp);
        }

        /// <summary>
        /// Same as the overload above, except the start point takes iActualTemp, which callers pass
        /// as the measured value. That value only matters when the list is empty.
        /// </summary>
        public void AddSegment(int iTemp, int iTime, byte bBand, int iActualTemp)
        {
            int iLastVal = 0;
            if (SegmentList[bBand].Count != 0)
                iLastVal = Convert.ToInt32(SegmentList[bBand][SegmentList[bBand].Count - 1].X);
            else
                SegmentList[bBand].Add(0, iActualTemp);

            SegmentList[bBand].Add(iLastVal + iTime, iTemp);
        }

        /// <summary>
        /// The point is stored as given, with no start point and no accumulation; note that Y comes
        /// before X in the arguments.
        /// </summary>
        public void AddSegment_absolute(int Y, int X, byte bBand)
        {
            SegmentList[bBand].Add(X, Y);
        }

        /// <summary>
        /// The tail starts at the last program point so it joins the outline, then runs iTime
        /// further to iTemp. With an empty program it holds one point at X iTime. Points append
        /// until Clear_Program runs.
        /// </summary>
        private void AddEndSegment(int iTemp, int iTime, byte bBand)
        {
            int iLastVal = 0;

            if (SegmentList[bBand].Count != 0)
            {
                iLastVal = Convert.ToInt32(SegmentList[bBand][SegmentList[bBand].Count - 1].X);
                EndSegmentList[bBand].Add(iLastVal, SegmentList[bBand][SegmentList[bBand].Count - 1].Y);
            }
            EndSegmentList[bBand].Add(iLastVal + iTime, iTemp);
            RefreshGraph();
        }

        /// <summary>
        /// AxisChange recomputes the scale ranges from the current lists, and Refresh repaints.
        /// Every change that should show up goes through here.
        /// </summary>
        public void RefreshGraph()
        {
            this.MyGraph.AxisChange();
            this.MyGraph.Refresh();
        }

        /// <summary>
        /// Returns the X gap between points bIndex+1 and bIndex+2, skipping the start point, or 0
        /// when the guard fails. For example, with X at 0, 600 and 900, index 0 gives 300.
        /// </summary>
        private int GetSegmentTime(int bIndex, byte bBand)
        {
            return (bIndex + 2 <= SegmentList[bBand].Count) ? Convert.ToInt32(SegmentList[bBand][bIndex + 2].X - SegmentList[bBand][bIndex + 1].X) : 0;
        }

        /// <summary>
        /// Returns the goal of point bIndex+2, using the same indexing as GetSegmentTime.
        /// </summary>
        private int GetSegmentTemp(int bIndex, byte bBand)
        {
            return (bIndex + 2 <= SegmentList[bBand].Count) ? Convert.ToInt32(SegmentList[bBand][bIndex + 2].Y) : 0;
        }

        /// <summary>
        /// Subtracts the two points not counted as segments; an empty list gives -2.
        /// </summary>
        private int SegmentsCount(byte bBand)
        {
            return SegmentList[bBand].Count - 2;
        }

        /// <summary>
        /// Converts from controller units to axis units before adding. For example, X = 5 with a
        /// multiplier of 60 is stored at 300.
        /// </summary>
        public void AddProgressPointNormalized(UInt32 X, int Y, byte bBand)
        {
            AddProgressPoint(X * bTimeMultiplier, Y, bBand);
        }

        /// <summary>
        /// Each single point stretches a never-ending tail and triggers a full redraw.
        /// </summary>
        public void AddProgressPoint(UInt32 X, int Y, byte bBand)
        {
            ProgressList[bBand].Add(X, Y);
            CheckEndSegment((int)X);

            RefreshGraph();
        }

        /// <summary>
        /// Iterates alTemp and reads alTime at the same index, so alTime needs at least that many
        /// entries. The end segment is stretched to the time of the last pair read.
        /// </summary>
        public void AddProgressPoint(ArrayList alTime, ArrayList alTemp, byte bBand)
        {
            if (alTime.Count == 0)
                return;
            for (int x = 0; x < alTemp.Count; x++)
            {
                ProgressList[bBand].Add(Convert.ToDouble(alTime[x]), Convert.ToDouble(alTemp[x]));
            }
            CheckEndSegment(Convert.ToInt32(alTime[alTemp.Count - 1]));
            RefreshGraph();
        }

        /// <summary>
        /// For each active band up to bBandCount, the measured value is truncated to int and added
        /// at dwTotalTime. Repeated polls with the same total time add nothing, because the last X
        /// is compared first.
        /// </summary>
        public void AddProgressPoint(Interoperability_ProcesValues sValues, UInt32 dwTotalTime, byte bBandCount)
        {
            for (byte i = 0; i < bBandCount; i++)
            {
                if (sValues.bands[i].bfActive)
                    if (ProgressList[i].Count == 0 || (UInt32)(ProgressList[i][ProgressList[i].Count - 1].X) != dwTotalTime)
                        ProgressList[i].Add((double)dwTotalTime, (double)(int)sValues.bands[i].rValueMeasured);
            }
            CheckEndSegment((int)dwTotalTime);
            RefreshGraph();
        }

        /// <summary>
        /// Clears only the program outline and tails of all four bands. Progress and relay lists,
        /// and any end-segment curve already added, stay.
        /// </summary>
        private void Clear_Program()
        {
            for (byte i = 0; i < BAND_COUNT; i++)
            {
                SegmentList[i].Clear();
                EndSegmentList[i].Clear();
            }
        }

        /// <summary>
        /// Also empties the relay or limit lines, but keeps the measured progress.
        /// </summary>
        public void Clear_All()
        {
            for (byte i = 0; i < BAND_COUNT; i++)
            {
                SegmentList[i].Clear();
                EndSegmentList[i].Clear();
            }
            RelayOffList.Clear();
            RelayOnList.Clear();
        }

        /// <summary>
        /// Drops all measurements and resets the recording-from-start flag, so the next R251M
        /// populate zeroes the offset.
        /// </summary>
        public void Clear_Progress()
        {
            for (byte i = 0; i < BAND_COUNT; i++)
            {
                ProgressList[i].Clear();
            }
            _fRecordedFromStart = false;
        }

        /// <summary>
        /// Shifts every program and end-segment point right by the offset divided by 60. For
        /// example, an offset of 600 adds 10. Each call shifts again, and the graph is not
        /// refreshed here.
        /// </summary>
        public void FixProgressPosition()
        {
            ArrayList segments = new ArrayList();

            segments.Add(SegmentList);
            segments.Add(EndSegmentList);

            PointPairList[] lists;
            foreach (object item in segments)
            {
                lists = ((PointPairList[])item);

                foreach (PointPairList list in lists)
                {
                    if (list.Count != 0)
                    {
                        foreach (PointPair point in list)
                            point.X += (double)this._iFirstSegmentOffset / 60;
                    }
                }
            }
        }

        /// <summary>
        /// True once any measured point exists for the band.
        /// </summary>
        public bool HasBandValues(byte bBand)
        {
            return ProgressList[bBand].Count > 0;

        }

        #endregion

        #region Internal functions

        /// <summary>
        /// Cleared by Clear_Progress and ChartInit_R251M. While false, Populate_Chart_R251M resets
        /// _iFirstSegmentOffset to 0.
        /// </summary>
        private bool _fRecordedFromStart = false;

        public bool RecordingFromStart
        {
            get { return _fRecordedFromStart; }
            set { _fRecordedFromStart = value; }
        }

        /// <summary>
        /// Prehled segmentu urcenych casem
        /// </summary>
        private void CheckEndSegment(int lastVal)
        {
            // Only EndSegmentList[0] is stretched, and only when it has at least one point. The end
            // segment grows with the latest progress time, so it always reaches the newest
            // measurement.
            if (IsEndSegmentNeverEnding && EndSegmentList[0].Count > 0)
                if (lastVal > EndSegmentList[0][EndSegmentList[0].Count - 1].X)
                    EndSegmentList[0][EndSegmentList[0].Count - 1].X = lastVal;
        }

        /// <summary>
        /// Prozkoumava kolik vteriny jsou v programu a podle toho dava jaky formatu rozdeleni casu sam vybira
        /// </summary>
        private void RefactorXScale()
        {
            // The thresholds are program lengths in seconds, and each range picks a major and
            // minor grid step in the same unit.
            const int t3days = 259200;
            // The boundary between the 3 h and 6 h grid steps.
            const int t36h = 129600;
            const int t12h = 43200;
            const int t6h = 21600;
            const int t3h = 10800;
            const int t1h = 3600;
            const int t15min = 900;
            // With no program points, the previous grid steps are left unchanged.
            if (SegmentList[0].Count < 1)
                return;

            // The program length is the X of the last outline point of band 0, the only band
            // checked.
            int timeTotal = (int)SegmentList[0][SegmentList[0].Count - 1].X;

            // These defaults of 60 and 15 remain for programs shorter than 15 minutes. For
            // example, a total of 7200 falls between t1h and t3h and gives steps of 600 and 120.
            double mjrStp = 60;
            double mnrStp = 15;
            if (timeTotal >= t3days)
            {
                mjrStp = 1 * 24 * 60 * 60;
                mnrStp = 3 * 60 * 60;
            }
            else if (timeTotal >= t36h && timeTotal < t3days)
            {
                mjrStp = 6 * 60 * 60;
                mnrStp = 1 * 60 * 60;
            }
            else if (timeTotal >= t12h && timeTotal < t36h)
            {
                mjrStp = 3 * 60 * 60;
                mnrStp = 0.5 * 60 * 60;
            }
            else if (timeTotal >= t6h && timeTotal < t12h)
            {
                mjrStp = 1 * 60 * 60;
                mnrStp = 10 * 60;
            }
            else if (timeTotal >= t3h && timeTotal < t6h)
            {
                mjrStp = 20 * 60;
                mnrStp = 5 * 60;
            }
            else if (timeTotal >= t1h && timeTotal < t3h)
            {
                mjrStp = 10 * 60;
                mnrStp = 2 * 60;
            }
            else if (timeTotal >= t15min && timeTotal < t1h)
            {
                mjrStp = 5 * 60;
                mnrStp = 1 * 60;
            }
            // These fixed steps replace the automatic ones until this method runs again.
            MyGraph.GraphPane.XAxis.Scale.MajorStep = mjrStp;
            MyGraph.GraphPane.XAxis.Scale.MinorStep = mnrStp;
        }

        /// <summary>
        /// Populace the R500 chart from Time type programs
        /// </summary>
        private void PopulateChart_Time(ProgramOne prg, Interoperability_ProcesValues sValues, byte bBandCount)
        {
            // For each active band, every used step adds one point reached after the step's time,
            // scaled by the multiplier. Inactive bands get no outline.
            ProgramOne_Step lastStep;
            for (byte i = 0; i < bBandCount; i++)
            {
                for (int x = 0; x < prg.header.bStepsCount; x++)
                {
                    if (sValues.bands[i].bfActive)
                        AddSegment(prg.steps[x].valuesWithTime.aiGoalValues[i], prg.steps[x].wStepTime * bTimeMultiplier, i, (int)sValues.bands[i].rValueMeasured);
                }
                // The ending type comes from the final array element, so steps must not be empty.
                lastStep = prg.steps[prg.steps.Length - 1];
                if (prg.header.bStepsCount > 0)
                {
                    // BBSE gives a tail that keeps growing with progress, using the last used
                    // step's goal and time. Asap gives no tail. BBSA gives a fixed tail built from
                    // the final array element.
                    if (lastStep.stepEtap == EProgramStepEtap.BBSE)
                    {
                        SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSE]);
                        AddEndSegment(prg.steps[prg.header.bStepsCount - 1].valuesWithTime.aiGoalValues[i], prg.steps[prg.header.bStepsCount - 1].wStepTime * bTimeMultiplier, i);
                        IsEndSegmentNeverEnding = true;
                    }
                    else if (lastStep.stepEtap == EProgramStepEtap.Asap)
                    {
                        SetEndSegmentVisible(false, null);
                        IsEndSegmentNeverEnding = false;
                    }
                    else if (lastStep.stepEtap == EProgramStepEtap.BBSA)
                    {
                        SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSA]);
                        AddEndSegment(lastStep.valuesWithTime.aiGoalValues[i], lastStep.wStepTime * bTimeMultiplier, i);
                        IsEndSegmentNeverEnding = false;
                    }
                }
            }
            // The grid steps are set once, after every band is built, from band 0's length.
            RefactorXScale();
        }

        /// <summary>
        /// Populace the R500 chart from Slope type programs
        /// </summary>
        private void PopulateChart_Slope(ProgramOne prg, Interoperability_ProcesValues sValues, byte bBandCount)
        {
            // Only band 0 is drawn for slope programs, whatever bBandCount is.
            ProgramOne_Step lastStep;
            int stepTime = 0;
            // The first ramp starts from the current measurement, and later ramps start from the
            // previous step's goal.
            int previousSegmentTemp = (int)sValues.bands[0].rValueMeasured;
            for (int x = 0; x < prg.header.bStepsCount; x++)
            {
                if (sValues.bands[0].bfActive)
                {
                    if (x > 0)
                        previousSegmentTemp = prg.steps[x - 1].valuesWithSlope.iGoalValue;
                    // Ramp time is the temperature difference divided by the slope per minute,
                    // giving seconds. For example, going from 20 to 80 at a slope of 2 gives 60 /
                    // (2/60) = 1800. A slope of 0 means a jump and gives a ramp time of 0.
                    stepTime = (prg.steps[x].valuesWithSlope.iSlope == 0) ? 0 : (int)(Math.Abs(prg.steps[x].valuesWithSlope.iGoalValue - previousSegmentTemp) / (prg.steps[x].valuesWithSlope.iSlope / 60.0F));
                    //pokud v segmentu skoci teplota, resp. neroste pomalu
                    AddSegment(prg.steps[x].valuesWithSlope.iGoalValue, stepTime * bTimeMultiplier, 0, (int)sValues.bands[0].rValueMeasured);
                    // After the ramp, the same goal is held for the step time, so each step adds
                    // two points.
                    AddSegment(prg.steps[x].valuesWithSlope.iGoalValue, prg.steps[x].wStepTime * bTimeMultiplier, 0, (int)sValues.bands[0].rValueMeasured);
                }
            }
            // The ending type is read from the final array element here too. The step count is
            // checked only before the BBSE branch.
            lastStep = prg.steps[prg.steps.Length - 1];
            if (prg.header.bStepsCount > 0 && lastStep.stepEtap == EProgramStepEtap.BBSE)
            {
                SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSE]);
                AddEndSegment(prg.steps[prg.header.bStepsCount - 1].valuesWithSlope.iGoalValue, prg.steps[prg.header.bStepsCount - 1].wStepTime * bTimeMultiplier, 0);
                IsEndSegmentNeverEnding = true;
            }
            else if (lastStep.stepEtap == EProgramStepEtap.Asap)
            {
                // An Asap ending shows no tail and stops it from stretching.
                SetEndSegmentVisible(false, null);
                IsEndSegmentNeverEnding = false;
            }

            else if (lastStep.stepEtap == EProgramStepEtap.BBSA)
            {
                SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSA]);
                // This uses the absolute goal value rather than a difference from the previous
                // temperature, so the ramp is measured from zero. A slope of 0 means a jump.
                stepTime = (lastStep.valuesWithSlope.iSlope == 0) ? 0 : (int)(lastStep.valuesWithSlope.iGoalValue / (lastStep.valuesWithSlope.iSlope / 60.0F));
                //pokud v segmentu skoci teplota, resp. neroste pomalu
                AddEndSegment(lastStep.valuesWithSlope.iGoalValue, stepTime * bTimeMultiplier, 0);
                // A BBSA tail has a fixed length and does not follow progress.
                IsEndSegmentNeverEnding = false;
            }
            // The grid is based on the full outline, ramps and holds included.
            RefactorXScale();
        }

        /// <summary>
        /// Clears the previous outline, then builds it by program type. Other types leave the
        /// outline empty but still redraw. Measured progress is kept.
        /// </summary>
        public void PopulateChart_R500(ProgramOne prg, Interoperability_ProcesValues sValues, byte bBandCount)
        {
            Clear_Program();

            switch (prg.header.programType)
            {
                case EProgramTypes.TimeDependent:
                    PopulateChart_Time(prg, sValues, bBandCount);
                    break;
                case EProgramTypes.SlopeDependent:
                    PopulateChart_Slope(prg, sValues, bBandCount);
                    break;
                default:
                    break;
            }
            RefreshGraph();
        }

        /// <summary>
        /// Returns the temperatures of one band sampled once per minute
        /// </summary>
        public short[] GetBandTemperaturesR500(byte bBand)
        {
            // Takes the first point past each 60-unit threshold, truncated to short. For example,
            // X at 0, 30, 61, 90 and 130 yields the Y values at 30, 61 and 130. A gap inserts no
            // samples, and the threshold only moves 60 per sample, so points after a gap are all
            // taken until it catches up.
            ArrayList aslRetVal = new ArrayList();
            int nextValue = 0;
            int i = 0;
            for (i = 0; i < ProgressList[bBand].Count; i++)
            {
                if (ProgressList[bBand][i].X > nextValue)
                {
                    aslRetVal.Add((short)ProgressList[bBand][i].Y);
                    nextValue = nextValue + 60;
                }
            }

            // Every element was cast to short, which ToArray with Int16 requires.
            return (short[])aslRetVal.ToArray(typeof(System.Int16));
        }

        #endregion

        #region Relays and limits
        /// <summary>
        /// The default single-band chart, plus two relay lines.
        /// </summary>
        private void ChartInit_R251()
        {
            ChartInit(1);
            RelayOffCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszRelayOff, RelayOffList, RelayOffColor, SymbolType.Default);
            RelayOnCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszRelayOn, RelayOnList, RelayOnColor, SymbolType.Default);
        }

        /// <summary>
        /// Vykresleni hranic pro spinani rele
        /// </summary>
        private void Relay_Visualize(int iValueOn, int iValueOff)
        {
            // Rebuilds both lines across band 0's X range, from its first point to its last; with
            // no program both ends sit at X 0. The first argument goes to the on line and the
            // second to the off line.
            RelayOffList.Clear();
            RelayOnList.Clear();

            int iWidthRight = 0;
            int iWidthLeft = 0;

            if (SegmentList[BAND_1].Count > 0)
            {
                iWidthRight = (int)SegmentList[BAND_1][SegmentList[BAND_1].Count - 1].X;
                iWidthLeft = (int)SegmentList[BAND_1][0].X;
            }

            RelayOffList.Add(iWidthLeft, iValueOff);
            RelayOffList.Add(iWidthRight, iValueOff);
            RelayOnList.Add(iWidthLeft, iValueOn);
            RelayOnList.Add(iWidthRight, iValueOn);
        }

        /// <summary>
        /// Each pass of the band loop appends to BAND_1 and refreshes nothing until the end.
        /// </summary>
        public void Populate_Chart_R251(TelnoZo.Controlers.R251.ProgramOne prg, TelnoZo.Controlers.R251.EProgramTypes programType, byte bBandCount)
        {
            Clear_Program();

            for (byte i = 0; i < bBandCount; i++)
            {
                for (byte x = 0; x < prg.header.bStepsCount; x++)
                {
                    // Each step adds two points: a ramp to sValue over the rise time, then a flat
                    // hold at sValue.
                    AddSegment((int)prg.segments[x].sValue, (int)prg.segments[x].wRiseTime * bTimeMultiplier, BAND_1);
                    AddSegment((int)prg.segments[x].sValue, (int)prg.segments[x].wHoldTime * bTimeMultiplier, BAND_1);
                }

                switch (programType)
                {
                    case TelnoZo.Controlers.R251.EProgramTypes.OptionOne:
                        // The closing point uses wMaxProgramTime without the multiplier.
                        AddSegment((int)prg.ending.opt1.sEndValue, (int)prg.ending.opt1.wMaxProgramTime, BAND_1);

                        // OptionOne draws the flap switching thresholds and OptionThree the plus
                        // and minus limits. OptionTwo and OptionFour leave the relay lists as they
                        // were.
                        Relay_Visualize(prg.ending.opt1.sValue_FlapSwitchOn, prg.ending.opt1.sValue_FlapSwitchOff);
                        break;
                    case TelnoZo.Controlers.R251.EProgramTypes.OptionTwo:
                        AddSegment((int)prg.ending.opt2.sEndValue, (int)prg.ending.opt2.wMaxProgramTime, BAND_1);
                        break;
                    case TelnoZo.Controlers.R251.EProgramTypes.OptionThree:
                        Relay_Visualize(prg.ending.opt3.sValueOtep_Plus, prg.ending.opt3.sValueOtep_Minus);
                        break;
                    case TelnoZo.Controlers.R251.EProgramTypes.OptionFour:                        
                        break;
                }
            }
            RefreshGraph();
        }

        #endregion

        #region R251M

        /// <summary>
        /// The recording flag is reset before the default single-band chart is built.
        /// </summary>
        private void ChartInit_R251M()
        {
            this._fRecordedFromStart = false;
            ChartInit(1);
        }

        /// <summary>
        /// Each step adds one point at the running hold time, so a goal change appears as a
        /// straight line between holds. With bUsingLastStep at 0 no tail is added.
        /// </summary>
        public void Populate_Chart_R251M(TelnoZo.Controlers.R251M.ProgramOne prg, byte bBandCount, byte bUsingLastStep)
        {
            Clear_Program();
            for (byte i = 0; i < bBandCount; i++)
            {
                byte x = 0;
                for (; x < prg.header.bStepsCount; x++)
                {
                    AddSegment((int)prg.steps[x].iGoalValue, (int)prg.steps[x].wHoldTime * bTimeMultiplier, i);
                }
                // The ending type is taken from the final array element, so steps must not be
                // empty.
                Controlers.R251M.ProgramOne_Step lastStep = prg.steps[prg.steps.Length - 1];
                if (prg.header.bStepsCount > 0)
                {
                    if (bUsingLastStep != 0)
                    {
                        if (lastStep.stepEtap == Controlers.R251M.EProgramStepEtap.BBSE)
                        {
                            // Captions index the exit-type texts with the R500 enum values.
                            SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSE]);
                            AddEndSegment(prg.steps[prg.header.bStepsCount - 1].iGoalValue, prg.steps[prg.header.bStepsCount - 1].wHoldTime * bTimeMultiplier, i);
                            IsEndSegmentNeverEnding = true;
                        }
                        else if (lastStep.stepEtap == Controlers.R251M.EProgramStepEtap.Asap)
                        {
                            SetEndSegmentVisible(false, null);
                            IsEndSegmentNeverEnding = false;
                        }
                        else if (lastStep.stepEtap == Controlers.R251M.EProgramStepEtap.BBSA)
                        {
                            SetEndSegmentVisible(true, RxCommander.Base.TextsPrograms.aszProgramExitTypes[(int)EProgramStepEtap.BBSA]);
                            AddEndSegment(lastStep.iGoalValue, lastStep.wHoldTime * bTimeMultiplier, i);
                            IsEndSegmentNeverEnding = false;
                        }
                    }
                }
                // Without recording from the start, the offset is reset so a later
                // FixProgressPosition call shifts nothing.
                if (!this._fRecordedFromStart)
                    this._iFirstSegmentOffset = 0;
            }
            // The grid is set before the redraw so the new steps show.
            RefactorXScale();
            RefreshGraph();
        }

        /// <summary>
        /// Returns the temperatures of one band, padded with zeros before the first measured point
        /// </summary>
        public ArrayList GetBandTemperaturesR251M(byte bBand)
        {
            // Emits one zero for each whole X unit before the first measurement, then every
            // measured Y as a short without resampling. For example, a first X of 3 and values 20
            // and 21 give 0, 0, 0, 20, 21.
            ArrayList aslTemperatures = new ArrayList();

            int iEndOfNonValue = 0;

            if (ProgressList[bBand].Count > 0)
                iEndOfNonValue = (int)ProgressList[bBand][0].X;
            for (int i = 0; i < iEndOfNonValue; i++)
                aslTemperatures.Add((short)0);
            for (int i = 0; i < ProgressList[bBand].Count; i++)
                aslTemperatures.Add((short)ProgressList[bBand][i].Y);
            return aslTemperatures;
        }

        #endregion

        #region MR51

        #region Equiterm
        /// <summary>
        /// Here X is the outside temperature and Y the water temperature. The relay lists are
        /// reused as limit lines, with the off list labelled high and the on list labelled low.
        /// </summary>
        private void ChartInit_MR51e()
        {
            programCurve = MyGraph.GraphPane.AddCurve(TextsChart.MR51eTexts.aszEquit, SegmentList[BAND_1], bandColors[BAND_1], SymbolType.Plus);
            programCurve.Line.IsAntiAlias = true;
            programCurve.Line.Width = 1;
            programCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;

            RelayOffCurve = MyGraph.GraphPane.AddCurve(TextsChart.MR51eTexts.aszHighTemp, RelayOffList, RelayOffColor, SymbolType.Default);
            RelayOnCurve = MyGraph.GraphPane.AddCurve(TextsChart.MR51eTexts.aszLowTemp, RelayOnList, RelayOnColor, SymbolType.Default);
        }

        /// <summary>
        /// The low limit goes to the on list and the high limit to the off list, matching the
        /// labels set in ChartInit_MR51e.
        /// </summary>
        public void Limits_Set(int iHigh, int iLow)
        {
            Relay_Visualize(iLow, iHigh);
        }

        /// <summary>
        /// Clears everything except progress, then adds the curve points from the last entry to the
        /// first. Values in tenths are divided with integer truncation, so -125 becomes -12.
        /// </summary>
        public void Populate_Chart_MR51e(Equiterm_Settings settings)
        {
            Clear_All();
            for (int i = settings.bTempCount - 1; i >= 0; i--)
                AddSegment_absolute(settings.stTemps[i].sWaterTemp / 10, settings.stTemps[i].sOutsideTemp / 10, BAND_1);

            // Added after the curve so the limit lines span from its first to its last X.
            Limits_Set(settings.sMaxTemp / 10, settings.sMinTemp / 10);

            RefreshGraph();
        }
        #endregion

        #region Records

        /// <summary>
        /// One smooth progress curve with star symbols is added per band, with no program curve,
        /// and the axis is switched to dates.
        /// </summary>
        public void ChartInit_MR51e_Record(byte bBandsInstalled)
        {
            for (byte i = 0; i < bBandsInstalled; i++)
            {
                progressCurve = MyGraph.GraphPane.AddCurve(CommonTexts.aszProgress + (i + 1).ToString(), ProgressList[i], bandProgressColors[i], SymbolType.Star);

                progressCurve.Line.IsSmooth = true;
                progressCurve.Line.IsAntiAlias = true;
                progressCurve.Line.Width = 1;
                progressCurve.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            SetXAxisFormat(eAxisType.DATE);
        }

        /// <summary>
        /// Loads data to chart from archive
        /// </summary>
        public void Populate_Chart_MR51e_Record(ArrayList[] list)
        {
            // A non-null list[1] selects same-base mode. In that mode each series is placed
            // relative to its own first reading, so series taken at different times overlay from
            // 0. Otherwise the X values are absolute OLE Automation dates. The array needs at
            // least two entries, and no more than BAND_COUNT.
            double baseDate = 0;
            if (list[1] != null)
                SetXAxisFormat(eAxisType.DATE_SAME_BASE);
            else
                SetXAxisFormat(eAxisType.DATE);

            // Earlier records are dropped before filling, and the recording flag is reset too.
            Clear_Progress();
            for (byte i = 0; i < list.Length; i++)
            {
                if (list[i] != null)
                {
                    for (int x = 0; x < list[i].Count; x++)
                    {
                        Controlers.MR51.sProtocol xData = (Controlers.MR51.sProtocol)list[i][x];
                        // The base is the first reading of each series. For example, readings 0.25
                        // days apart give X values of 0 and 0.25.
                        if (list[1] != null && x == 0)
                            baseDate = xData.dtActualTime.ToOADate();
                        ProgressList[i].Add(xData.dtActualTime.ToOADate() - baseDate, (double)xData.rValueMeasured);
                    }
                }
            }
            RefreshGraph();
        }

        /// <summary>
        /// Converts a day-based axis value to a DateTime. The label at index 0 sets the base, and
        /// each label shows the span since then with unpadded fields. For example, ticks at 0 and
        /// 1.5 give "days: 0 0:0:0" and "days: 1 12:0:0".
        /// </summary>
        public string XScaleFormatEvent_RecordSameBase(GraphPane pane, Axis axis, double val, int index)
        {
            XDate date = new XDate(val);
            if (index == 0)
                lSameBaseOffset = (date.DateTime).Ticks;

            TimeSpan t = new TimeSpan((date.DateTime).Ticks - lSameBaseOffset);
            return "days: " + t.Days.ToString() + " " + t.Hours.ToString() + ":" + t.Minutes.ToString() + ":" + t.Seconds.ToString();
        }
        #endregion
        #endregion
    }
    #endregion
}
