/*
 * Code-behind for the main window: the user picks up to three game folders and a .ttf file per
 * font item, and Apply copies each enabled font into the Fonts subfolder of every enabled folder.
 * All state lives in the single WfcHost instance _host. The constructor loads it once and copies
 * it into the labels and checkboxes. Every handler that changes a path, checkbox or font item
 * writes it back at once with SaveSetting. The folder-opening buttons pass the path to
 * Process.Start on a background task.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace WowFontChanger
{
	/// <summary>
	/// MainWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MainWindow
	{
		private readonly WfcHost _host = new WfcHost();

		public MainWindow()
		{
			InitializeComponent();
			// Settings must be loaded before the controls are filled, because the labels,
			// checkboxes and ItemsSource read _host only here and are later updated only by the
			// handlers.
			_host.LoadSetting();
			LabelWowDir.Content = _host.WowPath;
			LabelWowClassDir.Content = _host.WowClassPath;
			LabelWowClassTbcDir.Content = _host.WowClassTbcPath;
			CheckBoxEnableRetail.IsChecked = _host.EnableWowPath;
			CheckBoxEnableClass.IsChecked = _host.EnableWowClassPath;
			CheckBoxEnableClassTbc.IsChecked = _host.EnableWowClassTbcPath;
			// The list shows _host.FontItems itself; the handlers below edit those item objects
			// and never replace the collection.
			ListView1.ItemsSource = _host.FontItems;
		}

		private void ButtonApply_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Collects the Fonts target of each enabled game folder. An enabled folder with a
				// blank path aborts the whole apply before any file is copied, but Fonts folders
				// already created for earlier entries remain.
				var fontsPath = new List<string>();
				if (_host.EnableWowPath)
				{
					if (string.IsNullOrWhiteSpace(_host.WowPath))
					{
						MessageBox.Show(@"请先设置正式服路径");
						return;
					}
					var forWowPath = Path.Combine(_host.WowPath, "Fonts");
					// CreateDirectory does not fail when Fonts already exists, so Apply can be run
					// repeatedly.
					Directory.CreateDirectory(forWowPath);
					fontsPath.Add(forWowPath);
				}
				if (_host.EnableWowClassPath)
				{
					if (string.IsNullOrWhiteSpace(_host.WowClassPath))
					{
						MessageBox.Show(@"请先设置怀旧服(经典旧世)路径");
						return;
					}
					var forWowClassPath = Path.Combine(_host.WowClassPath, "Fonts");
					Directory.CreateDirectory(forWowClassPath);
					fontsPath.Add(forWowClassPath);
				}
				if (_host.EnableWowClassTbcPath)
				{
					if (string.IsNullOrWhiteSpace(_host.WowClassTbcPath))
					{
						MessageBox.Show(@"请先设置怀旧服服(燃烧远征)路径");
						return;
					}
					var forWowClassTbcPath = Path.Combine(_host.WowClassTbcPath, "Fonts");
					Directory.CreateDirectory(forWowClassTbcPath);
					fontsPath.Add(forWowClassTbcPath);
				}

				// Reached when no folder checkbox is enabled; nothing is copied or saved.
				if (fontsPath.Count == 0)
				{
					MessageBox.Show(@"请至少勾选一个路径(正式服或者怀旧服)");
					return;
				}

				var failedFiles = new List<string>();
				// Silently skips items that are disabled, have no font chosen, or whose font file
				// no longer exists. Each remaining item is copied to every target, so 2 items and
				// 3 folders give 6 copies, each overwriting a file of the same name.
				foreach (var fontItem in _host.FontItems.Where(p => p.Enable && !string.IsNullOrWhiteSpace(p.FontPath) && File.Exists(p.FontPath)))
				{
					foreach (var fontDir in fontsPath)
					{
						// The target file takes the item's Name, not the source file name, so one
						// chosen .ttf can be copied under several names.
						var tarFilePath = Path.Combine(fontDir, fontItem.Name!);
						// A failed copy (maybe wow or classic is running) is listed and the other
						// folders and items are still tried.
						try
						{
							File.Copy(fontItem.FontPath!, tarFilePath, true);
						}
						catch (Exception exception)
						{
							failedFiles.Add(tarFilePath + " : " + exception.Message);
						}
					}
				}
				// Settings are saved even when some copies failed; the message lists each failed
				// target path with its exception message.
				_host.SaveSetting();
				MessageBox.Show(failedFiles.Count == 0 ? "设置完成" : "以下字体未能替换(游戏可能正在运行):\n" + string.Join("\n", failedFiles));
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void ButtonOpenWowClassPath_OnClick(object sender, RoutedEventArgs e)
		{
			// Blank paths are ignored. Process.Start runs on a background task so the UI thread
			// does not wait, and any failure goes only to Trace. Start can return null when no new
			// process is started, hence ?.Dispose.
			if (!string.IsNullOrWhiteSpace(_host.WowClassPath))
				new Task(() =>
				{
					try
					{
						Process.Start(_host.WowClassPath)?.Dispose();
					}
					catch (Exception exception)
					{
						Trace.WriteLine(exception.Message);
					}
				}).Start();
		}

		private void ButtonOpenWowClassTbcPath_OnClick(object sender, RoutedEventArgs e)
		{
			// Same as the classic-folder handler, for the TBC path.
			if (!string.IsNullOrWhiteSpace(_host.WowClassTbcPath))
				new Task(() =>
				{
					try
					{
						Process.Start(_host.WowClassTbcPath)?.Dispose();
					}
					catch (Exception exception)
					{
						Trace.WriteLine(exception.Message);
					}
				}).Start();
		}

		private void ButtonOpenWowPath_OnClick(object sender, RoutedEventArgs e)
		{
			// Same as the classic-folder handler, for the retail path.
			if (!string.IsNullOrWhiteSpace(_host.WowPath))
				new Task(() =>
				{
					try
					{
						Process.Start(_host.WowPath)?.Dispose();
					}
					catch (Exception exception)
					{
						Trace.WriteLine(exception.Message);
					}
				}).Start();
		}

		private void ButtonSelectAllItem_OnClick(object sender, RoutedEventArgs e)
		{
			// Only flips Enable on each item and saves; no font is copied until Apply.
			foreach (var fontItem in _host.FontItems)
			{
				fontItem.Enable = true;
			}
			_host.SaveSetting();
		}

		private void ButtonSelectNone_OnClick(object sender, RoutedEventArgs e)
		{
			foreach (var fontItem in _host.FontItems)
			{
				fontItem.Enable = false;
			}
			_host.SaveSetting();
		}

		private void ButtonSetFont_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				var dlg = new OpenFileDialog
				{
					Multiselect = false,
					ReadOnlyChecked = true,
					Filter = "*.ttf|*.ttf",
					FileName = ""
				};
				if (dlg.ShowDialog() == true)
				{
					// One chosen file is assigned to every enabled item at once; disabled items
					// keep their old path.
					foreach (var fontItem in _host.FontItems.Where(p => p.Enable))
					{
						fontItem.FontPath = dlg.FileName;
					}
					_host.SaveSetting();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
			finally
			{
				// In finally, so the columns are refitted whether the dialog is accepted,
				// cancelled or throws.
				ResizeGridView();
			}
		}

		
		private void ButtonSetFontItem_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// The button's Tag carries the row's WfcFontItem; a Tag of another type throws
				// InvalidCastException, which the catch shows in a message box.
				var fontItem = (WfcFontItem)((Button)sender).Tag;
				var dlg = new OpenFileDialog
				{
					Multiselect = false,
					ReadOnlyChecked = true,
					Filter = "*.ttf|*.ttf",
					FileName = fontItem.FontPath ?? ""
				};
				if (dlg.ShowDialog() == true)
				{
					fontItem.FontPath = dlg.FileName;
					_host.SaveSetting();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
			finally
			{
				ResizeGridView();
			}
		}

		private void ButtonSetWowClassPath_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				var dlg = new OpenFileDialog
				{
					Multiselect = false,
					ReadOnlyChecked = true,
					Filter = "WowClassic.exe|WowClassic.exe",
					FileName = Path.Combine(_host.WowClassPath ?? "", "WowClassic.exe")
				};
				if (dlg.ShowDialog() == true)
				{
					// The chained assignment makes the label show exactly the value stored in
					// _host.
					LabelWowClassDir.Content = _host.WowClassPath = Path.GetDirectoryName(dlg.FileName);
					_host.SaveSetting();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void ButtonSetWowClassTbcPath_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same dialog as the classic-folder handler, stored as the TBC path.
				var dlg = new OpenFileDialog
				{
					Multiselect = false,
					ReadOnlyChecked = true,
					Filter = "WowClassic.exe|WowClassic.exe",
					FileName = Path.Combine(_host.WowClassTbcPath ?? "", "WowClassic.exe")
				};
				if (dlg.ShowDialog() == true)
				{
					LabelWowClassTbcDir.Content = _host.WowClassTbcPath = Path.GetDirectoryName(dlg.FileName);
					_host.SaveSetting();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void ButtonSetWowPath_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Same pattern with Wow.exe, stored as the retail path.
				var dlg = new OpenFileDialog
				{
					Multiselect = false,
					ReadOnlyChecked = true,
					Filter = "Wow.exe|Wow.exe",
					FileName = Path.Combine(_host.WowPath ?? "", "Wow.exe")
				};
				if (dlg.ShowDialog() == true)
				{
					LabelWowDir.Content = _host.WowPath = Path.GetDirectoryName(dlg.FileName);
					_host.SaveSetting();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void CheckBoxEnableClass_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// IsChecked is a nullable bool; comparing to true maps both unchecked and
				// indeterminate to false.
				_host.EnableWowClassPath = CheckBoxEnableClass.IsChecked == true;
				_host.SaveSetting();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void CheckBoxEnableClassTbc_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				_host.EnableWowClassTbcPath = CheckBoxEnableClassTbc.IsChecked == true;
				_host.SaveSetting();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void CheckBoxEnableRetail_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				_host.EnableWowPath = CheckBoxEnableRetail.IsChecked == true;
				_host.SaveSetting();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		private void CheckBoxSel_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Changes nothing itself; it only persists the current item states.
				_host.SaveSetting();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.ToString());
			}
		}

		//Columns may not be wide enough for the user to see the button,
		//so they are re-fitted to their content.
		private void ResizeGridView()
		{
			// Any exception while refitting is swallowed, so the handlers' finally blocks never
			// throw from here.
			try
			{
				if (ListView1.View is GridView gView)
				{
					foreach (var gC in gView.Columns)
					{
						ResizeGridViewColumn(gC);
					}
				}
			}
			catch
			{
				//ignore
			}
		}

		private void ResizeGridViewColumn(GridViewColumn column)
		{
			// Setting Width to NaN makes the column auto-size. If it is already NaN, it is first
			// pinned to its ActualWidth so that the NaN assignment below is a real change and the
			// column measures its content again; e.g. an auto column 80 wide becomes 80, then
			// auto, and refits.
			if (double.IsNaN(column.Width)) {
				column.Width = column.ActualWidth;
			}
			column.Width = double.NaN;
		}
	}
}
