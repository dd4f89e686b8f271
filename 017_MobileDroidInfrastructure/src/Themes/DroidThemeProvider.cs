using System;
using Common.Domain.Application;
using Common.Domain.Application.Themes;
using Mobile.Infrastructure.Themes;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.Infrastructure.Themes
{
	/// <summary>
	/// The app's theme as the current theme service gives it. That theme is fixed while the app
	/// runs, so ThemeChanged is never raised.
	/// </summary>
	public class DroidThemeProvider : IThemeProvider
	{
		private readonly ICurrentThemeService _currentThemeService;

		public DroidThemeProvider(ICurrentThemeService currentThemeService)
		{
			_currentThemeService = currentThemeService;
		}

		public Theme Theme => _currentThemeService.CurrentTheme == ColorTheme.Light ? Theme.Light : Theme.Dark;

		public event Action ThemeChanged
		{
			add { }
			remove { }
		}
	}
}
