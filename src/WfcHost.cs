using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace WowFontChanger
{
	/// <summary>
	/// Holds the installations and the font list, kept in one JSON file beside the program.
	/// </summary>
	public class WfcHost
	{
		private static readonly string SettingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WfcSetting.json");

		public string? WowPath { get; set; }

		public string? WowClassPath { get; set; }

		public string? WowClassTbcPath { get; set; }

		public bool EnableWowPath { get; set; }

		public bool EnableWowClassPath { get; set; }

		public bool EnableWowClassTbcPath { get; set; }

		/// <summary>
		/// The font files that the Chinese game client loads from its Fonts folder.
		/// </summary>
		public List<WfcFontItem> FontItems { get; set; } = new List<WfcFontItem>
		{
			new WfcFontItem { Name = "ARHei.ttf", Enable = true },
			new WfcFontItem { Name = "ARIALN.ttf", Enable = true },
			new WfcFontItem { Name = "ARKai_C.ttf", Enable = true },
			new WfcFontItem { Name = "ARKai_T.ttf", Enable = true },
			new WfcFontItem { Name = "FRIZQT__.ttf", Enable = true }
		};

		/// <summary>
		/// With no settings file the defaults stay. The saved list replaces the default one rather
		/// than being added to it.
		/// </summary>
		public void LoadSetting()
		{
			if (File.Exists(SettingPath))
			{
				JsonConvert.PopulateObject(File.ReadAllText(SettingPath), this,
					new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
			}
		}

		public void SaveSetting()
		{
			File.WriteAllText(SettingPath, JsonConvert.SerializeObject(this, Formatting.Indented));
		}
	}
}
