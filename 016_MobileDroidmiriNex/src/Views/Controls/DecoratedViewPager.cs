/*
 * A view pager whose tab list, selected tab and tab events are forwarded to a ViewPagerAdapter
 * created by CreateAdapter. Page swipes update SelectedTab through OnPageSelected. IsSwipeLocked
 * blocks paging by touch and horizontal scrolling. Exceptions thrown by the base touch handling
 * are logged and reported as unhandled touches instead of propagating.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.DecoratedViewPager")]
	public class DecoratedViewPager : ViewPager
	{
		public DecoratedViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}
		
		public bool IsSwipeLocked
		{
			get => _isSwipeLocked;
			[UsedImplicitly]
			set => _isSwipeLocked = value;
		}

		/// <summary>
		/// Before CreateAdapter the getter returns null and assignments are dropped, so
		/// CreateAdapter must run before binding.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IUIThreadCollection<ITabViewModel> TabViewModels
		{
			get => _adapter?.TabViewModels;
			[UsedImplicitly]
			set
			{
				if (_adapter != null)
				{
					_adapter.TabViewModels = value;
				}
			}
		}

		[MvxSetToNullAfterBinding]
		public ITabViewModel SelectedTab
		{
			get => _adapter?.SelectedTab;
			[UsedImplicitly]
			set
			{
				// The keyboard is hidden on every assignment, including those that come from
				// swipes.
				this.HideKeyboard();
				if (_adapter != null)
				{
					_adapter.SelectedTab = value;
				}
			}
		}

		public bool HasTabs => _adapter != null && _adapter.Count > 0;

		public void CreateAdapter(FragmentManager fragmentManager)
		{
			_adapter = new ViewPagerAdapter(fragmentManager, this);
			Adapter = _adapter;
		}

		/// <summary>
		/// Handlers are attached to whatever adapter exists at subscription time; subscribing
		/// before CreateAdapter adds nothing, so subscribe after it.
		/// </summary>
		public event EventHandler TabsChanged
		{
			add
			{
				if (_adapter != null)
				{
					_adapter.TabsChanged += value;
				}
			}
			remove
			{
				if (_adapter != null)
				{
					_adapter.TabsChanged -= value;
				}
			}
		}

		[UsedImplicitly]
		public event EventHandler SelectedTabChanged
		{
			add
			{
				if (_adapter != null)
				{
					_adapter.SelectedTabChanged += value;
				}
			}
			remove
			{
				if (_adapter != null)
				{
					_adapter.SelectedTabChanged -= value;
				}
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			PageSelected += OnPageSelected;
		}

		protected override void OnDetachedFromWindow()
		{
			PageSelected -= OnPageSelected;
			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// Maps the page position to the tab view model at the same index; a null tab list sets
		/// SelectedTab to null.
		/// </summary>
		private void OnPageSelected(object sender, PageSelectedEventArgs e)
		{
			SelectedTab = TabViewModels?.ElementAt(e.Position);
		}
		
		public override bool OnTouchEvent(MotionEvent motionEvent)
		{
			try
			{
				// While locked, the short-circuit skips the base call and the touch is reported as
				// not handled, so a drag never changes the page.
				return !IsSwipeLocked && base.OnTouchEvent(motionEvent);
			}
			catch (Exception exception)
			{
				_logger.Info(exception);
				Core.Framework.Extension.Application.DevFailStaticService.FailIfNeeded("CTXM-4893 cached exception");
				return false;
			}
		}
		
		public override bool OnInterceptTouchEvent(MotionEvent motionEvent)
		{
			try
			{ 
				return !IsSwipeLocked && base.OnInterceptTouchEvent(motionEvent);
			}
			catch (Exception exception)
			{
				_logger.Info(exception);
				Core.Framework.Extension.Application.DevFailStaticService.FailIfNeeded("CTXM-4893 cached exception");
				return false;
			}
		}
		
		/// <summary>
		/// Reports no horizontal scroll while locked, so scroll checks against this pager see
		/// nothing to page.
		/// </summary>
		public override bool CanScrollHorizontally(int direction)
		{
			return !IsSwipeLocked && base.CanScrollHorizontally(direction);
		}
		
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DecoratedViewPager));
		
		private ViewPagerAdapter _adapter;
		private bool _isSwipeLocked;
	}
}
