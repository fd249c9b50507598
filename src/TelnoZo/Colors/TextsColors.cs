/*
 * Holds the captions used by the colour settings, each an RxTexts built from a Czech text followed
 * by its English counterpart. The fields are static, so every form shares the same instances, and
 * an RxTexts is passed directly where a string is expected, so it converts to string implicitly.
 */
using System;
using TelnoZo.RxTypes;

namespace TelnoZo.Colors
{
	public class TextsColors
	{
		/// <summary>
		/// The colour settings handler in FRxCommander shows this text when RxSettings.Save raises
		/// UnauthorizedAccessException.
		/// </summary>
		public static RxTexts	aszAccessDeniedError = new RxTexts(
			"Nelze zapisovat do konfiguračního souboru, zkontrolujte přístupová práva.",
			"Unable to write to config file, check your permissions");
		public static RxTexts	aszBands = new RxTexts(
			"Pásma",
			"Bands");
		public static RxTexts	aszGraph = new RxTexts(
			"Graf",
			"Graph");
		public static RxTexts	aszGraphBG1 = new RxTexts(
			"Barva pozadí",
			"Background color");
		public static RxTexts	aszGraphBG2 = new RxTexts(
			"Barva přechodu",
			"Gradient color");
		public static RxTexts	aszUseGradient = new RxTexts(
			"Použít přechod",
			"Use gradient");
		public static RxTexts	aszGradientAngle = new RxTexts(
			"Úhel přechodu",
			"Gradient angle");
		public static RxTexts	aszProgram = new RxTexts(
			"Pásmo",
			"Band");
		public static RxTexts	aszProgress = new RxTexts(
			"Průběh",
			"Progress");
		public static RxTexts	aszChange = new RxTexts(
			"Změnit",
			"Change");

		public static RxTexts	aszSave = new RxTexts(
			"OK",
			"Save");
		public static RxTexts	aszCancel = new RxTexts(
			"Storno",
			"Cancel");
		public static RxTexts	aszDefault = new RxTexts(
			"Výchozí nastavení",
			"Default settings");
	}
}
