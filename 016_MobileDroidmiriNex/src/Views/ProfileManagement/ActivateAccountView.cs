/*
 * Shows a full-screen activation screen with three collapsible sections (details, questionnaire,
 * final) inside a nested scroll view, and keeps whichever section is expanded in view. Bindings
 * pass each section its own sub-viewmodel and drive the text, command and colour of the
 * continue/activate button. When a section starts to expand, the scroll view jumps to the top.
 * After the expansion, or once an expanded section has first inflated its properties, a 0.2-second
 * UI timer smooth-scrolls to that section. The expansion handlers wired in OnLayoutCreated are
 * unhooked in OnLayoutDestroy, which also disposes the timer.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using MvvmCross.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class ActivateAccountView : BaseFullScreenFragment<ActivateAccountViewModel>
	{
		#region Properties

		/// <summary>
		/// Used as the fill for the button's normal state; it is only read when
		/// CreateStateListDrawable builds a new background.
		/// </summary>
		private Android.Graphics.Color _continueOrActivateCommandColor;

		/// <summary>
		/// ScrollToCurrentSection stops this timer as its first step, so each Start leads to one
		/// scroll.
		/// </summary>
		private IUIThreadTimer _scrollToCurrentSectionTimer;

		[UsedImplicitly]
		public Android.Graphics.Color ContinueOrActivateCommandColor
		{
			get => _continueOrActivateCommandColor;
			[UsedImplicitly]
			set
			{
				_continueOrActivateCommandColor = value;

				// The drawable captures the colour when it is built, so it has to be rebuilt on
				// every change or the old colour stays on screen.
				ContinueOrActivateButton.Background = CreateStateListDrawable();
			}
		}

		/// <summary>
		/// These lookups call FindViewById on every access instead of caching the view.
		/// </summary>
		private ActivateAccountEditableSectionView DetailsSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.detailsSection);

		private ActivateAccountEditableSectionView QuestionnaireSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.questionnaireSection);

		private FinalSectionView FinalSection => FindViewById<FinalSectionView>(Resource.Id.finalSection);

		private NestedScrollView ContentScrollView => FindViewById<NestedScrollView>(Resource.Id.contentScrollView);

		private Button ContinueOrActivateButton => FindViewById<Button>(Resource.Id.continueOrActivateButton);

		#endregion

		#region Overriden members

		protected override int LayoutId => Resource.Layout.ActivateAccountView;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// All three sections share one handler, so the first scroll waits until some expanded
			// section has its properties ready.
			DetailsSection.PropertiesInflated += OnSectionsPropertiesInflated;
			QuestionnaireSection.PropertiesInflated += OnSectionsPropertiesInflated;
			FinalSection.PropertiesInflated += OnSectionsPropertiesInflated;

			// Delays ScrollToCurrentSection by 0.2 seconds instead of running it inside the
			// triggering event.
			_scrollToCurrentSectionTimer = UITimerFactoryExtensions.CreateUIThreadTimer(
				Resolver.Instance.Resolve<IUIThreadTimerFactory>(),
				ScrollToCurrentSection,
				0.2.Seconds(),
				false);

			DetailsSection.BeforeExpanded += OnBeforeSectionExpanded;
			QuestionnaireSection.BeforeExpanded += OnBeforeSectionExpanded;
			FinalSection.BeforeExpanded += OnBeforeSectionExpanded;

			DetailsSection.AfterExpanded += OnAfterSectionExpanded;
			QuestionnaireSection.AfterExpanded += OnAfterSectionExpanded;
			FinalSection.AfterExpanded += OnAfterSectionExpanded;
		}

		private void OnSectionsPropertiesInflated(object sender, EventArgs eventArgs)
		{
			// The && operator binds tighter than ||, so this is true when any single section is
			// both expanded and inflated.
			var inflated =
				DetailsSection.IsExpanded && DetailsSection.IsPropertiesInflated ||
				QuestionnaireSection.IsExpanded && QuestionnaireSection.IsPropertiesInflated ||
				FinalSection.IsExpanded && FinalSection.IsPropertiesInflated;

			if (inflated == false)
				return;

			// The handler unhooks itself from every section, so this inflation-driven scroll
			// happens at most once and later scrolls come from AfterExpanded.
			DetailsSection.PropertiesInflated -= OnSectionsPropertiesInflated;
			QuestionnaireSection.PropertiesInflated -= OnSectionsPropertiesInflated;
			FinalSection.PropertiesInflated -= OnSectionsPropertiesInflated;

			_scrollToCurrentSectionTimer.Start();
		}

		private void OnAfterSectionExpanded(object sender, EventArgs e)
		{
			_scrollToCurrentSectionTimer.Start();
		}

		private void OnBeforeSectionExpanded(object sender, EventArgs e)
		{
			// Jumps without animation, so the next smooth scroll starts from the top.
			ContentScrollView.ScrollTo(0, 0);
		}

		private void ScrollToCurrentSection()
		{
			// Stopped first so the timer does not fire again and repeat the scroll.
			_scrollToCurrentSectionTimer.Stop();

			// Halts any nested scroll or fling still running that could fight the smooth scroll
			// below.
			ViewCompat.StopNestedScroll(ContentScrollView);

			// Sections are checked in order and the first expanded one wins; if none is expanded,
			// nothing scrolls. For example, a questionnaire GetY of 480.7 is cast down to 480.
			if (DetailsSection.IsExpanded)
			{
				ContentScrollView.SmoothScrollTo(0, 0);
				return;
			}

			if (QuestionnaireSection.IsExpanded)
			{
				ContentScrollView.SmoothScrollTo(0, (int)QuestionnaireSection.GetY());
				return;
			}

			if (FinalSection.IsExpanded)
			{
				ContentScrollView.SmoothScrollTo(0, (int)FinalSection.GetY());
				return;
			}
		}

		protected override void OnLayoutDestroy()
		{
			DetailsSection.BeforeExpanded -= OnBeforeSectionExpanded;
			QuestionnaireSection.BeforeExpanded -= OnBeforeSectionExpanded;
			FinalSection.BeforeExpanded -= OnBeforeSectionExpanded;

			DetailsSection.AfterExpanded -= OnAfterSectionExpanded;
			QuestionnaireSection.AfterExpanded -= OnAfterSectionExpanded;
			FinalSection.AfterExpanded -= OnAfterSectionExpanded;

			// The null-conditional guards against the timer never having been created.
			_scrollToCurrentSectionTimer?.Dispose();

			base.OnLayoutDestroy();
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ActivateAccountViewModel>, ActivateAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var titleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
			var preloader = FindViewById<View>(Resource.Id.preloader);

			bindingSet.BindText(titleTextView, model => model.TitleText);

			bindingSet.BindClick(ContinueOrActivateButton, model => model.ContinueOrActivateCommand);
			bindingSet.BindText(ContinueOrActivateButton, model => model.ContinueOrActivateCommandText);
			// The converter turns the viewmodel's colour into an Android colour, and the property
			// setter then rebuilds the button background.
			bindingSet.BindProperty(this, v => v.ContinueOrActivateCommandColor, vm => vm.ContinueOrActivateCommandColor, PclColorToAndroidColorConverter.Instance);

			bindingSet.BindDataContext(DetailsSection, (ActivateAccountViewModel model) => model.DetailsSectionViewModel);
			bindingSet.BindDataContext(QuestionnaireSection, (ActivateAccountViewModel model) => model.QuestionnaireSectionViewModel);
			bindingSet.BindDataContext(FinalSection, (ActivateAccountViewModel model) => model.FinalSectionViewModel);

			// The preloader and the content use opposite visibility bindings on IsInitialized, so
			// one shows while the other is hidden.
			bindingSet.BindInvertedVisibility(preloader, model => model.IsInitialized);
			bindingSet.BindVisibility(ContentScrollView, model => model.IsInitialized);
		}

		private StateListDrawable CreateStateListDrawable()
		{
			var stateList = new StateListDrawable();

			// A StateListDrawable uses the first entry that matches, so the disabled state wins
			// over pressed, and the empty state set added last matches every other case.
			stateList.AddState(new[] { -Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Resource.Color.itemEnabledColor.ColorFromResourceId()));
			stateList.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Resource.Color.itemFocusedColor.ColorFromResourceId()));
			stateList.AddState(new int[] { }, new ColorDrawable(_continueOrActivateCommandColor));

			return stateList;
		}

		#endregion
	}
}
