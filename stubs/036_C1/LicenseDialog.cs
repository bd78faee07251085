// Stand-in for the license dialog pieces of the C1.WPF.Schedule assembly (part 036) that no file of
// the part holds: the text segments and links of LicenseDialogModel, the license tool launcher and
// the LicenseContent view that AboutLicenseWindow hosts. Written from their callers.
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

/// <summary>
/// A piece of the dialog body: plain or italic text, or a link when Url is set.
/// </summary>
internal sealed class TextSegment
{
	internal TextSegment(string text, bool isItalic, string url)
	{
		Text = text;
		IsItalic = isItalic;
		Url = url;
	}

	internal string Text { get; }

	internal bool IsItalic { get; }

	internal string Url { get; }
}

/// <summary>
/// A link of the dialog and the action it runs.
/// </summary>
internal sealed class LinkItem
{
	internal LinkItem(string text, Action action)
	{
		Text = text;
		Action = action;
	}

	internal string Text { get; }

	internal Action Action { get; }
}

internal static class LicenseToolLauncher
{
	/// <summary>
	/// Starts the license tool. The tool can't be had, so there is nothing to start.
	/// </summary>
	internal static void LaunchTool()
	{
	}
}

/// <summary>
/// The content of the license dialog: header, body, links, details and the OK button.
/// </summary>
internal sealed class LicenseContent : UserControl
{
	internal readonly Button btnOK;

	internal LicenseContent(LicenseDialogModel model, Action whenBtnPressed)
	{
		StackPanel panel = new StackPanel { Margin = new Thickness(16), MaxWidth = 520 };

		panel.Children.Add(new TextBlock { Text = model.GetHeader(), FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) });

		TextBlock body = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) };
		foreach (TextSegment segment in model.GetBodySegments())
		{
			if (!string.IsNullOrEmpty(segment.Url))
			{
				Hyperlink link = new Hyperlink(new Run(segment.Text));
				string url = segment.Url;
				link.Click += (s, e) => OpenUrl(url);
				body.Inlines.Add(link);
			}
			else
			{
				body.Inlines.Add(segment.IsItalic ? new Italic(new Run(segment.Text)) : new Run(segment.Text));
			}
		}
		panel.Children.Add(body);

		foreach (LinkItem item in model.GetLinks())
		{
			Hyperlink link = new Hyperlink(new Run(item.Text));
			Action action = item.Action;
			link.Click += (s, e) => action();
			panel.Children.Add(new TextBlock(link) { Margin = new Thickness(0, 2, 0, 2) });
		}

		panel.Children.Add(new TextBlock { Text = model.GetDetailsLabel(), FontWeight = FontWeights.Bold, Margin = new Thickness(0, 8, 0, 0) });
		panel.Children.Add(new TextBlock { Text = model.GetDetails(), TextWrapping = TextWrapping.Wrap });

		btnOK = new Button { Content = model.GetOkLabel(), MinWidth = 80, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0), IsDefault = true };
		if (whenBtnPressed != null)
			btnOK.Click += (s, e) => whenBtnPressed();
		panel.Children.Add(btnOK);

		Content = panel;
	}

	private static void OpenUrl(string url)
	{
		try
		{
			Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
		}
		catch
		{
		}
	}
}
