/*
 * Supplies the main-thread theme provider with a fixed value: the Theme getter holds no theme
 * state and yields Light whenever the dev-fail check returns.
 */
using System;
using Core.Framework.Extension.Application;
using MvvmCross.Platform;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.ViewModels.Settings
{
    public class FakeApplicationThemeForMainThreadProvider : IApplicationThemeForMainThreadProvider
    {
        public Theme Theme
        {
            get
            {
                // Every read first goes through DevFailStaticService.FailIfNeeded. If that
                // returns, Light is reported.
                DevFailStaticService.FailIfNeeded("This service should be never used");
                return Theme.Light;
            }
        }

        public event Action Changed;
    }
}
