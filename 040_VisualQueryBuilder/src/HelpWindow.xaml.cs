/*
 * Code-behind for a help dialog: it closes on Escape or the OK button, hands clicked hyperlinks to
 * the operating system, and opens two PDF documents by file name, reporting a message through
 * MessagesManager when either cannot be started.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

using VisualQueryBuilder.DesignerItems;
using VisualQueryBuilder.Managers;
using VisualQueryBuilder.Enums;

using Wpf.Controls;
using System.Windows.Controls;

namespace VisualQueryBuilder
{
	public partial class HelpWindow
	{
		public HelpWindow()
		{
			InitializeComponent();
		}
	   
		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
				Close();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
		{
			
			// AbsoluteUri passes the full link text to Process.Start; marking the event handled
			// keeps other handlers from acting on the same navigation request.
			Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
			e.Handled = true;
		}

		private void btn_license_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// The relative file name resolves against the process's current working directory,
				// so the PDF must sit there.
				Process.Start("License Agreement.pdf");
			}
			catch (Exception ex)
			{
				MessagesManager.Create(MessageType.Error, "License file missing from the installation, cannot open file.");
			}
		}

		private void btn_SQLTutorial_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Process.Start("SQL Tutorial.pdf");
			}
			catch (Exception ex)
			{
                MessagesManager.Create(MessageType.Informal, "SQL Tutorial missing from the installation, cannot open file.");
			}
		}

       
	}
}
