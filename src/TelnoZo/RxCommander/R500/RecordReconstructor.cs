/*
 * Rebuilds a timeline from a program record directory. CreateElements turns each stored sample
 * into a RecordElement that carries its step, three time values and the measured value per analog
 * input. When the program is valid, the element also carries the setpoint the program asked for at
 * that moment. Samples are assigned to steps by the step start indices in the record header, and
 * times come from the record interval and each step's start time. Goal values are interpolated
 * according to the program and step type, and the elements come back in step order, then sample
 * order.
 */
using System;
using System.Collections;
using TelnoZo.Controlers.R500;
using TelnoZo.Controlers.Base;
using System.Windows.Forms;

namespace TelnoZo.RxCommander.R500
{
    /// <summary>
    /// One reconstructed sample; both value arrays start sized to
    /// ProducerSettings.InputsAnalog_CountMax, and goal values stay 0 unless CreateElements sets
    /// them.
    /// </summary>
    public class RecordElement
    {
        private int m_Index;
        private int m_StepIndex = 0;
        private uint m_TimeFromProgramStart_Sec = 0;
        private uint m_TimeFromStepStart_Sec = 0;
        /// <summary>
        /// Seconds after 2000-01-01 00:00:00, the base that TimeAbsolute_DT adds them to.
        /// </summary>
        private uint m_TimeAbsolute_Sec = 0;
        private int[] m_ReachedValues = new int[ProducerSettings.InputsAnalog_CountMax];
        private int[] m_GoalValues = new int[ProducerSettings.InputsAnalog_CountMax];

        public RecordElement(int recIdx)
        {
            m_Index = recIdx;
        }

        public int Index
        {
            get { return m_Index; }
        }

        public int StepIndex
        {
            get { return m_StepIndex; }
            set { m_StepIndex = value; }
        }

        public uint TimeFromProgramStart_Sec
        {
            get { return m_TimeFromProgramStart_Sec; }
            set { m_TimeFromProgramStart_Sec = value; }
        }

        public uint TimeFromStepStart_Sec
        {
            get { return m_TimeFromStepStart_Sec; }
            set { m_TimeFromStepStart_Sec = value; }
        }

        public uint TimeAbsolute_Sec
        {
            get { return m_TimeAbsolute_Sec; }
            set { m_TimeAbsolute_Sec = value; }
        }

        public TimeSpan TimeFromProgramStart_TS
        {
            get { return TimeSpan.FromSeconds(m_TimeFromProgramStart_Sec); }
        }

        public TimeSpan TimeFromStepStart_TS
        {
            get { return TimeSpan.FromSeconds(m_TimeFromStepStart_Sec); }
        }

        public DateTime TimeAbsolute_DT
        {
            get
            {
                DateTime baseDT = new DateTime(2000, 1, 1, 0, 0, 0);
                return baseDT.AddSeconds(m_TimeAbsolute_Sec);
            }
        }

        public int[] ReachedValues
        {
            get { return m_ReachedValues; }
            set { m_ReachedValues = value; }
        }

        public int[] GoalValues
        {
            get { return m_GoalValues; }
            set { m_GoalValues = value; }
        }

        /// <summary>
        /// True for the first sample of each step, because its step offset (recIdx - iFirst) is 0.
        /// </summary>
        public bool IsFirstInStep
        {
            get { return (m_TimeFromStepStart_Sec == 0); }
        }
    }


    public class RecordReconstructor
    {
        public static RecordElement[] CreateElements(
            ProgramRecord_Directory record,
            ProgramOne program,
            EControlerTimeUnits units)
        {
            // Record interval and step times are in controller units; multiplying by 60 turns
            // minutes into seconds, and any other unit is taken as seconds.
            int time_factor = units == EControlerTimeUnits.MINUTES ? 60 : 1;

            ArrayList list = new ArrayList();
            int stepsCount = record.header.stepHeaders.Length;

            for (int step = 0; step < stepsCount; step++)
            {
                // A zero start index on any step after the first marks it as unused, so it gets no
                // samples.
                if (record.header.stepHeaders[step].dwStartIndex == 0 && step > 0)
                {
                    continue;
                }
                // A step's samples run from its start index up to the next step that starts later,
                // or to dwRecCount for the last one. Example: starts 0, 5, 12, 0 with 20 samples
                // give step 0 samples 0-4, step 1 samples 5-11, step 2 samples 12-19 and step 3
                // none.
                uint iFirst = record.header.stepHeaders[step].dwStartIndex;       // include
                uint iLast = record.header.dwRecCount;                            // exclude
                if (step < stepsCount - 1) {
                    for (int iStepNext = step+1; iStepNext < stepsCount; iStepNext++)
                        if (record.header.stepHeaders[iStepNext].dwStartIndex > iFirst)
                        {
                            iLast = record.header.stepHeaders[iStepNext].dwStartIndex;
                            break;
                        }
                }

                for (uint recIdx = iFirst; recIdx < iLast; recIdx++)
                {
                    //calculate step elements
                    RecordElement recEl = new RecordElement((int) recIdx);
                    recEl.StepIndex = step;
                    // Example: interval 2 in minutes, sample 7 of a step starting at sample 5
                    // gives (7 - 5) * 60 * 2 = 240 s.
                    recEl.TimeFromStepStart_Sec = (uint) (
                        (recIdx - iFirst) * time_factor * record.header.bRecordInterval);
                    recEl.TimeAbsolute_Sec = record.header.stepHeaders[step].dwTime + recEl.TimeFromStepStart_Sec;
                    // Program time is measured from the first step's start time, so samples of
                    // step 0 count from zero.
                    recEl.TimeFromProgramStart_Sec = recEl.TimeAbsolute_Sec - record.header.stepHeaders[0].dwTime;

                    // record.bands needs at least as many entries as ReachedValues; a null band is
                    // reported as -1.
                    for (int band = 0; band < recEl.ReachedValues.Length; band++)
                    {
                        if (record.bands[band] == null)
                            recEl.ReachedValues[band] = -1;
                        else
                            recEl.ReachedValues[band] = record.bands[band].aiValues[recIdx];
                    }

                    // Goal values
                    if (program.header.validity == EProgramValidity.Valid)
                        if (program.header.programType == EProgramTypes.EP_TYPE_WITH_TIME)
                            switch (program.steps[step].stepEtap)
                            {
                                // Goal values are filled only for a valid program, and
                                // program.steps is indexed by the record's step number. For smooth
                                // and step changes in a time-based program, the goal ramps
                                // linearly from the start setpoints to this step's goals over
                                // wStepTime.
                                case EProgramStepEtap.EPS_TYPE_SMOOTH:// smooth change
                                case EProgramStepEtap.EPS_TYPE_STEP:  // step change
                                    short[] startSetpoints = new short[recEl.ReachedValues.Length];
                                    // Step 0 has no previous goal, so its ramp starts at the
                                    // reached values of the current sample itself; later steps
                                    // start at the previous step's goals.
                                    if (step == 0)
                                    {
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            startSetpoints[b] = (short)recEl.ReachedValues[b];
                                    }
                                    else
                                    {
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            startSetpoints[b] = program.steps[step - 1].valuesWithTime.aiGoalValues[b];
                                    }
                                    // Past the step time the goal holds at the target.
                                    if (recEl.TimeFromStepStart_Sec > program.steps[step].wStepTime * time_factor)
                                    {
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            recEl.GoalValues[b] = program.steps[step].valuesWithTime.aiGoalValues[b];
                                    }
                                    else
                                    {
                                        // Example: start 100, goal 200, wStepTime 10 minutes (600
                                        // s), 240 s into the step gives (200 - 100) * 240 / 600 +
                                        // 100 = 140.
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            recEl.GoalValues[b] = (int)((program.steps[step].valuesWithTime.aiGoalValues[b] - startSetpoints[b]) * ((float)(recEl.TimeFromStepStart_Sec) / ((float)program.steps[step].wStepTime * time_factor)) + startSetpoints[b]);
                                    }
                                    break;

                                // Wait states hold the goal at this step's targets for the whole
                                // step.
                                case EProgramStepEtap.EPS_TYPE_WAIT_DOWN:         // ovladac ceka az se ohlaseji vsichni slavove
                                case EProgramStepEtap.EPS_TYPE_WAIT_TIME_UP:       // ovladac ceka az se sepne topeni
                                case EProgramStepEtap.EPS_TYPE_WAIT_TEMP_NEAR:     // ovladac ceka dulezite pro regulace
                                case EProgramStepEtap.EPS_TYPE_WAIT_ALL_TEMP_NEAR: // ovladac ceka na teplotu na vsech regulacich
                                    for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                        recEl.GoalValues[b] = program.steps[step].valuesWithTime.aiGoalValues[b];
                                    break;

                                // End of program leaves the goal values at 0.
                                case EProgramStepEtap.EPS_TYPE_END_PROG:          // ukonceni behu programu
                                    break;
                            }
                        else if (program.header.programType == EProgramTypes.EP_TYPE_WITH_SLOPE)
                            switch (program.steps[step].stepEtap)
                            {
                                // In a slope-based program one goal value applies to every input.
                                // The ramp length is the distance to travel divided by iSlope /
                                // 60, a per-second rate.
                                case EProgramStepEtap.EPS_TYPE_SMOOTH:        // smooth change
                                case EProgramStepEtap.EPS_TYPE_STEP:         // step change
                                    // Step 0 starts from the reached value of input 0 in this
                                    // sample; later steps start from the previous step's goal.
                                    short startValue = 0;
                                    if(step == 0)
                                        startValue = (short)recEl.ReachedValues[0];
                                    else
                                        startValue = program.steps[step - 1].valuesWithSlope.iGoalValue;

                                    // How many seconds will change taje; a slope of 0 is a jump
                                    int iTimeForStepChange_Sec = (program.steps[step].valuesWithSlope.iSlope == 0) ? 0 : (int)
                                        (Math.Abs(program.steps[step].valuesWithSlope.iGoalValue - startValue) /
                                        (((float)(program.steps[step].valuesWithSlope.iSlope) / 60)));

                                    // After the ramp, and through the step hold time, the goal
                                    // is the target value.
                                    if (recEl.TimeFromStepStart_Sec >
                                        iTimeForStepChange_Sec * time_factor)
                                    {
                                        // A slope of 0 gives zero ramp time, so only the sample at
                                        // the step's start keeps startValue and every later one
                                        // gets the target.
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            recEl.GoalValues[b] = program.steps[step].valuesWithSlope.iGoalValue;
                                    }
                                    else
                                    {
                                        // Example in seconds: start 100, goal 400 and slope 60
                                        // give a ramp of 300 / 1 = 300 s. At 120 s the goal is 60
                                        // / 60 * 120 + 100 = 220, and the sign flips so the goal
                                        // falls when the target is below the start.
                                        for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                            recEl.GoalValues[b] = (int)(
                                                (((float)program.steps[step].valuesWithSlope.iSlope / time_factor) / 60) * (recEl.TimeFromStepStart_Sec) *
                                                (program.steps[step].valuesWithSlope.iGoalValue < startValue ? -1 : 1) +
                                                startValue);
                                    }
                                    break;

                                case EProgramStepEtap.EPS_TYPE_WAIT_DOWN:         // ovladac ceka az se ohlaseji vsichni slavove
                                case EProgramStepEtap.EPS_TYPE_WAIT_TIME_UP:       // ovladac ceka az se sepne topeni
                                case EProgramStepEtap.EPS_TYPE_WAIT_TEMP_NEAR:     // ovladac ceka dulezite pro regulace
                                case EProgramStepEtap.EPS_TYPE_WAIT_ALL_TEMP_NEAR: // ovladac ceka na teplotu na vsech regulacich
                                    for (int b = 0; b < recEl.ReachedValues.Length; b++)
                                        recEl.GoalValues[b] = program.steps[step].valuesWithSlope.iGoalValue;
                                    break;

                                case EProgramStepEtap.EPS_TYPE_END_PROG:          // ukonceni behu programu
                                    break;
                            }

                    // Elements are appended in step order, then sample order, and the returned
                    // array keeps that order.
                    list.Add(recEl);
                }
            }

           return (RecordElement[])list.ToArray(typeof(RecordElement));
        }

        /// <summary>
        /// Acts only on a valid time-based program and walks the steps below bStepsCount plus the
        /// last slot of program.steps. For each step it scans the elements, skipping lower steps
        /// and stopping at the first higher one, which relies on the step-ordered array
        /// CreateElements builds.
        /// </summary>
        private static void Fill_GoalValues(RecordElement[] elements, ProgramOne program)
        {
           if (program.header.validity != EProgramValidity.Valid)
               return;

           if (program.header.programType != EProgramTypes.EP_TYPE_WITH_TIME)
               return;

           for (int step = 0; step < program.steps.Length; step++)
           {
               if (step < program.header.bStepsCount || step == program.steps.Length - 1)
               {
                   for (int elemIdx = 0; elemIdx < elements.Length; elemIdx++)
                   {
                       if (elements[elemIdx].StepIndex < step)
                       {
                           continue;
                       }
                       if (elements[elemIdx].StepIndex > step)
                       {
                           break;
                       }
                   }
               }
           }
        }
    }
}
