/*
 * Saves the colour settings to an XML file and restores them from it. The live values sit in the
 * static fields of Settings.Colors. Save copies them into a SerSettings object as ARGB integers
 * and writes it to the current file name with XmlSerializer. Load reads a SerSettings back and
 * copies its values into the static fields. When the file is missing, Load first installs the
 * defaults and saves them, so the file exists afterwards.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace TelnoZo.RxCommander
{
	/// <summary>
	/// Summary description for RxSettings.
	/// </summary>
	public class RxSettings
	{
		
		// /////////////////////////// \\
		//                             \\ // Ukládání, sítání
		// Public                      // // nastavení do xml
		public static void Save()
		{ 
			// The snapshot has to be taken before serializing, because the serializer writes only
			// the public colors field of SerSettings and never reads the static Settings values.
			SerSettings serSettings = new SerSettings();
			serSettings.Serialize();

			
			
			
			XmlSerializer serializer = new XmlSerializer(typeof(SerSettings));
			TextWriter writer = new StreamWriter(sFilename);

			serializer.Serialize(writer, serSettings);
			writer.Close();			
		}

		public static void Save(string filename)
		{
			// The name stays stored, so later calls to Save() and Load() also use this file.
			sFilename = filename;
			Save();
		}


		
		
		public static void Load()
		{
			SerSettings serSettings;
			
			XmlSerializer serializer = new XmlSerializer(typeof(SerSettings));
			TextReader reader;


			try
			{
				reader = new StreamReader(sFilename);
			}
			catch (FileNotFoundException)
			{
				// Only a missing file is handled here. The defaults are written out and then read
				// back, so they pass through the same ARGB round trip as a loaded file.
				Settings.SetDefaults();
				Save();

				reader = new StreamReader(sFilename);
			}
			

			// SyncColors reads indices 0 to 3, so the file must hold at least four Band entries.
			serSettings = (SerSettings)serializer.Deserialize(reader);
			serSettings.DeSerialize();

			reader.Close();			
		}
		
		public static void Load(string filename)
		{
			sFilename = filename;
			Load();
		}
		
		private static string sFilename = "App.config";

		#region internal structure and classes
		public struct Settings 
		{
			public static void SetDefaults()
			{
				Colors.Bands[0].Program = Color.Blue;
				Colors.Bands[0].Progress = Color.Red;

				Colors.Bands[1].Program = Color.Green;
				Colors.Bands[1].Progress = Color.Pink;

				Colors.Bands[2].Program = Color.Indigo;
				Colors.Bands[2].Progress = Color.MediumVioletRed;

				Colors.Bands[3].Program = Color.Blue;
				Colors.Bands[3].Progress = Color.Red;

				Colors.Graph1 = Color.White;
				Colors.Graph2 = Color.LightBlue;

				Colors.UseGradient = false;
				Colors.GradientAngle = -45;
			}

			public struct Colors 
			{
				public static Band[] Bands = new Band[4];
				public static Color Graph1;
				public static Color Graph2;

				public static bool UseGradient;
				public static int GradientAngle;
			}

			public struct Band
			{
				public Color Program;
				public Color Progress;
			}

		}

		public class SerSettings
		{
			public Colors colors;

			/// <summary>
			/// XmlSerializer needs this public parameterless constructor, and colors must exist
			/// before PrepareColors writes into it.
			/// </summary>
			public SerSettings()
			{
				colors = new Colors();
			}

			public void Serialize()
			{
				PrepareColors();
			}

			public void DeSerialize()
			{
				SyncColors();
			}

			#region internal
			private void PrepareColors()
			{
				for (int i = 0; i < 4; i++)
				{
					colors.Bands[i].Program = Settings.Colors.Bands[i].Program.ToArgb();
					colors.Bands[i].Progress = Settings.Colors.Bands[i].Progress.ToArgb();
				}

				colors.Graph1 = Settings.Colors.Graph1.ToArgb();
				colors.Graph2 = Settings.Colors.Graph2.ToArgb();

				colors.UseGradient = Settings.Colors.UseGradient;
				colors.GradientAngle = Settings.Colors.GradientAngle;
			}


			private void SyncColors()
			{
				for (int i = 0; i < 4; i++)
				{
					// FromArgb restores the ARGB value but not a known-colour name.
					Settings.Colors.Bands[i].Program = Color.FromArgb(colors.Bands[i].Program);
					Settings.Colors.Bands[i].Progress = Color.FromArgb(colors.Bands[i].Progress);
				}

				Settings.Colors.Graph1 = Color.FromArgb(colors.Graph1);
				Settings.Colors.Graph2 = Color.FromArgb(colors.Graph2);

				Settings.Colors.UseGradient = colors.UseGradient;
				Settings.Colors.GradientAngle = colors.GradientAngle;
			}
			#endregion

			#region external classes
			/// <summary>
			/// Inside SerSettings this nested Colors hides Settings.Colors, which is why the static
			/// values are always reached through the Settings prefix.
			/// </summary>
			public class Colors
			{
				public Band[] Bands = new Band[4];
				public int Graph1;
				public int Graph2;

				public bool UseGradient;
				public int GradientAngle;
			}

			public struct Band
			{
				public int Program;
				public int Progress;
			}

			#endregion

		}
		#endregion
	}
}
