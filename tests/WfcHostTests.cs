/*
 * Checks that a host with no settings file keeps its defaults, that what one host saves to the
 * shared settings file a fresh host loads back unchanged, and that a font item reports its changed
 * properties. Each test starts from the state the constructor leaves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace WowFontChanger
{
	public class WfcHostTests
	{
		public WfcHostTests()
		{
			// xUnit builds a new instance per test, so every test begins with no settings file and
			// LoadSetting keeps the defaults.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WfcSetting.json"));
		}

		[Fact]
		public void FirstStartGivesTheDefaultFontItems()
		{
			var host = new WfcHost();
			host.LoadSetting();
			Assert.Equal(new[] { "ARHei.ttf", "ARIALN.ttf", "ARKai_C.ttf", "ARKai_T.ttf", "FRIZQT__.ttf" }, host.FontItems.Select(p => p.Name));
			Assert.All(host.FontItems, p => Assert.True(p.Enable && p.FontPath == null));
			Assert.False(host.EnableWowPath || host.EnableWowClassPath || host.EnableWowClassTbcPath);
			Assert.Null(host.WowPath ?? host.WowClassPath ?? host.WowClassTbcPath);
		}

		[Fact]
		public void WhatOneHostSavesANewHostLoads()
		{
			var saved = new WfcHost
			{
				WowPath = @"C:\Games\World of Warcraft\_retail_",
				WowClassTbcPath = @"C:\Games\World of Warcraft\_classic_",
				EnableWowPath = true,
				EnableWowClassTbcPath = true
			};
			// Index 1 is ARIALN.ttf and index 3 is ARKai_T.ttf.
			saved.FontItems[1].FontPath = @"C:\Fonts\msyh.ttf";
			saved.FontItems[3].Enable = false;
			saved.SaveSetting();

			var loaded = new WfcHost();
			loaded.LoadSetting();
			Assert.Equal(saved.WowPath, loaded.WowPath);
			Assert.Null(loaded.WowClassPath);
			Assert.Equal(saved.WowClassTbcPath, loaded.WowClassTbcPath);
			Assert.Equal((true, false, true), (loaded.EnableWowPath, loaded.EnableWowClassPath, loaded.EnableWowClassTbcPath));
			// Matching in order proves the loaded list replaced the five defaults instead of
			// growing to ten.
			Assert.Equal(
				saved.FontItems.Select(p => (p.Name, p.FontPath, p.Enable)),
				loaded.FontItems.Select(p => (p.Name, p.FontPath, p.Enable)));
		}

		[Fact]
		public void FontItemTellsItsListenerWhatChanged()
		{
			var item = new WfcFontItem();
			var changed = new List<string?>();
			item.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
			item.Enable = true;
			item.FontPath = @"C:\Fonts\msyh.ttf";
			// The names come from CallerMemberName, in the order the setters ran.
			Assert.Equal(new[] { "Enable", "FontPath" }, changed);
		}
	}
}
