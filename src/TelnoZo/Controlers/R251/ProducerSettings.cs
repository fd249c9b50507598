using System;
using TelnoZo.Controlers.Base;
using TelnoZo.RxTypes;
using Microsoft.VisualC;

namespace TelnoZo.Controlers.R251
{
	[Serializable]
	public class ProducerSettings
	{
		/// <summary>
		/// Fixed device limits; a program number must be below Programs_Count, so 0 to 39.
		/// </summary>
		public const int Programs_Count = 40	/* Programs count 									*/;
		/// <summary>
		/// Caps the header step count; a program has at most 8 steps.
		/// </summary>
		public const int ProgramOne_Steps_Count = 8			/* Maximal number of program steps 					*/;
		public const int ProgramOne_Segments_Count = 4		/* Maximal number of program segments 				*/;
		/// <summary>
		/// Set to 0, so no program records are kept; the comment shows 126 values times 20 giving
		/// 2520.
		/// </summary>
		public const int ProgramRecord_CountMax = 0			/* 2520 // 126 Values * Maximal frequency 20 min	*/;
        /// <summary>
        /// Maximal text length in characters.
        /// </summary>
        public const int TextLength_Max = 5;
        /// <summary>
        /// Exactly one analog input, since minimum and maximum are both 1.
        /// </summary>
        public const byte InputsAnalog_CountMin = 1			// Minimum number of analog channels
            ;
        public const byte InputsAnalog_CountMax = 1			// Maximum number of analog channels
            ;
        /// <summary>
        /// Binary inputs and analog outputs are both fixed at 0 here.
        /// </summary>
        public const byte InputsBinary_CountMin = 0			// Minimum number of binary channels
            ;
        public const byte InputsBinary_CountMax = 0			// Maximum number of binary channels
            ;
        public const byte OutputsBinary_CountMin = 1		// Minimum number of binary output channels
            ;
        /// <summary>
        /// Between 1 and 4 binary outputs, each set up by its own OutputsBinary_ChannelSettings.
        /// </summary>
        public const byte OutputsBinary_CountMax = 4		// Maximum number of binary output channels
            ;
        public const byte OutputsAnalog_CountMin = 0		// Minimum number of analog output channels
            ;
        public const byte OutputsAnalog_CountMax = 0		// Maximum number of analog output channels
            ;
	};
}
