/*
 * Wraps a create-order tab view model whose content is built later and stands in for it in the UI
 * until it exists. InitializeAsync may run only once and starts content creation.
 * InitializeContent builds the content through the abstract CreateContent, registers it for
 * validation, forwards its property changes and raises all properties changed. Lifecycle calls
 * (Init, ReloadState, Start, SaveState and activation) are deferred until Initialization, the task
 * of a private completion source, has finished. Proxied properties such as Title read from the
 * content once it is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels;

public abstract partial class AsyncWrapperBase<TViewModel> : ViewModelWithInitialization, IAsyncWrapper<TViewModel>, ICreateOrderTabViewModel
	where TViewModel : class, ICreateOrderTabViewModel
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AsyncWrapperBase");
	/// <summary>
	/// Backs Initialization through GetInitializationTask; every deferred lifecycle call and
	/// IsLoading depend on this task completing.
	/// </summary>
	private readonly TaskCompletionSource<object> _initializationCompletionSource;
	private readonly IMainThreadDispatcher _mainThreadDispatcher;
	private TViewModel _content;
	private bool _contentInitializationStarted;
	private bool _disposed;

	protected AsyncWrapperBase(IMainThreadDispatcher mainThreadDispatcher)
		: base(EmptyValidator.Instance, ValidationMode.OnExactPropertyChanged)
	{
		_mainThreadDispatcher = mainThreadDispatcher;
		_initializationCompletionSource = new TaskCompletionSource<object>();
	}

	public TViewModel Content
	{
		get => _content;
		private set => SetProperty(ref _content, value);
	}

	/// <summary>
	/// Proxied properties return null while Content is null. The explicit casts throw
	/// InvalidCastException if the content lacks the interface, except in DigitsInfoViewModel,
	/// whose cast the TViewModel constraint guarantees.
	/// </summary>
	public string AnalyticScreenId => ((IAnalyticIdProvider)Content)?.AnalyticScreenId;

	public string Title => ((ITitleProvider)Content)?.Title;

	public string TabInfoMessage => ((ITabViewModel)Content)?.TabInfoMessage;

	/// <summary>
	/// Falls back to a new empty list so bindings never receive null.
	/// </summary>
	public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection => ((ITabViewModel)Content)?.TabToolbarItemViewModelCollection ?? new List<IToolbarItemViewModel>();

	public IThreadSafeValueSourceViewModel<Common.Domain.DigitsInfo> DigitsInfoViewModel => ((ICreateOrderTabViewModel)Content)?.DigitsInfoViewModel;

	public async Task InitializeAsync()
	{
		// A second call throws, so content is created at most once per wrapper.
		if (_contentInitializationStarted)
		{
			throw new InvalidOperationException("Initialization was already started");
		}
		_contentInitializationStarted = true;
		await InitializeContentAsync();
	}

	void IMvxViewModel.Init(IMvxBundle parameters)
	{
		// Unlike the other lifecycle methods, Init does not wait on its continuation and returns
		// immediately.
		Initialization.ContinueWith(_ => { Content.NotNull().Init(parameters); });
	}

	void IMvxViewModel.ReloadState(IMvxBundle state)
	{
		Initialization.ContinueWith(_ => { Content.NotNull().ReloadState(state); }).Wait();
	}

	public override void Start()
	{
		Initialization.ContinueWith(_ => { Content.NotNull().Start(); }).Wait();
	}

	void IMvxViewModel.SaveState(IMvxBundle state)
	{
		Initialization.ContinueWith(_ => { Content.NotNull().SaveState(state); }).Wait();
	}

	private void InitializeContent()
	{
		// Skipped after Dispose, so content is never created for a disposed wrapper.
		if (_disposed)
		{
			return;
		}
		Log("start CreateContent");
		Content = CreateContent();
		Log("end CreateContent");
		if (Content != null)
		{
			AddChildrenForValidation(Content);
		}
		Log($"Content == null : {Content == null}");
		Content.NotNull().PropertyChanged += OnPropertyChanged;
		// Raised once content exists so bindings re-read every proxied property that was null
		// before.
		RaiseAllPropertiesChanged();
	}

	private static void Log(string message)
	{
		_logger.Info(typeof(TViewModel).Name + " " + message);
	}

	protected override Task GetInitializationTask() => _initializationCompletionSource.Task;

	private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
	{
		RaisePropertyChanged(new PropertyChangedEventArgs(args.PropertyName));
	}

	/// <summary>
	/// True until Initialization completes; a null Initialization also counts as loading.
	/// </summary>
	public bool IsLoading => !(Initialization?.IsCompleted ?? false);

	public event Action IsLoadingChanged;

	public override void Dispose()
	{
		// Set first so that a later InitializeContent returns without creating content.
		_disposed = true;
		if (Content != null)
		{
			Content.PropertyChanged -= OnPropertyChanged;
			RemoveChildrenFromValidation(Content);
			Content.DisposeIfDisposable();
		}
		base.Dispose();
	}

	public async void OnActivated()
	{
		// Activation waits for the content; content that does not implement
		// ITabViewModelWithActiveState is skipped.
		await Initialization.HandleCancellation();
		(Content as ITabViewModelWithActiveState)?.OnActivated();
	}

	public async void OnDeactivated()
	{
		await Initialization.HandleCancellation();
		(Content as ITabViewModelWithActiveState)?.OnDeactivated();
	}

	protected abstract TViewModel CreateContent();
}
