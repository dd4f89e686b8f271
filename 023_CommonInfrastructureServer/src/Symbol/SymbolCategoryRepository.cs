/*
 * Loads the symbol category list from the server once per authenticated session and serves
 * categories by id. After authentication a list request is sent. The response is held as pending
 * until the translator reports it can translate every category, because the translator may first
 * need dependencies it requests itself. Translation is retried both when the response arrives and
 * whenever the translator's ability changes. On disconnect the pending data and flags are reset,
 * so the next authentication loads the list again. On success the whole category set is replaced
 * and the repository becomes ready.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof (ISymbolCategoryRepository))]
    public class SymbolCategoryRepository : RepositoryBase, ISymbolCategoryRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolCategoryRepository");
        /// <summary>
        /// Keyed by category id, filled only by TryToTranslate.
        /// </summary>
        private readonly IRepositoryDomainObjectsDictionary<ISymbolCategory> _categories;
        private readonly IDelayedServerCommunicator _serverCommunicator;
        private readonly ISymbolCategoryTranslator _translator;

        /// <summary>
        /// _loaded and _loading together stop UpdateIfRequired from sending a second request while
        /// one is pending or after a successful load in the current session.
        /// </summary>
        private bool _loaded;
        private bool _loading;
        /// <summary>
        /// Raw categories from the last response that are waiting for the translator, or null when
        /// nothing is waiting.
        /// </summary>
        private List<ProtoSymbolCategory> _pendingProtoCategories;

        public SymbolCategoryRepository(IDelayedServerCommunicator serverCommunicator,
                                        ISymbolCategoryTranslator translator,
                                        IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _translator = translator;
            _categories = repositoryDomainObjectsDictionaryFactory.Create<ISymbolCategory>();

            _translator.CanTranslateChanged += OnCanTranslateChanged;
            _serverCommunicator.RegisterCallback<ProtoSymbolCategoryListRes>(OnGroupsReceived);
        }

        public ISymbolCategory GetCategoryByIdOrDefault(long categoryId, string symbolName, long symbolId)
        {
            // Must be called on the main thread.
            ThreadAssert.IsMain();

            ISymbolCategory category;
            if (_categories.TryGetValue(categoryId, out category))
            {
                return category;
            }

            _logger.Info($"[xt-9772] CategoryId: {categoryId}, SymbolName: {symbolName}, SymbolId: {symbolId}");
            _logger.Warn("[xt-9772] Category not Found");
            // An unknown id falls back to the category flagged as default. If no such category
            // exists, First throws InvalidOperationException.
            return _categories.First(category1 => category1.IsDefault);
        }

        private void UpdateIfRequired()
        {
            if (_loaded || _loading)
            {
                return;
            }
            _loading = true;
            _loaded = false;
            RequestCategories();
        }

        protected override void OnDisconnected()
        {
            // Dropping pending data stops a response from an earlier session from being translated
            // after reconnecting.
            _pendingProtoCategories = null;
            _loaded = false;
            _loading = false;

            base.OnDisconnected();
        }

        protected override void OnAuthenticated()
        {
            base.OnAuthenticated();

            UpdateIfRequired();
        }

        private void OnCanTranslateChanged()
        {
            TryToTranslate();
        }
        private void OnGroupsReceived(ProtoSymbolCategoryListRes proto, string cmdId)
        {
            // _loading is cleared here, while _loaded stays false until translation succeeds.
            _loading = false;
            _pendingProtoCategories = proto.Categories;

            // The translator is asked to fetch what it needs before the first attempt. If the
            // attempt fails, OnCanTranslateChanged retries it later.
            _translator.RequestDependencies();

            TryToTranslate();
        }

        private void TryToTranslate()
        {
            // Translation is all or nothing: if any one category cannot be translated yet, the
            // whole batch stays pending.
            if (_pendingProtoCategories == null ||
                _pendingProtoCategories.Any(protoCategory => !_translator.CanTranslate(protoCategory)))
                return;

            var categories = _pendingProtoCategories.Select(_translator.ToDomain).ToArray();

            _categories.Clear();
            _categories.AddRange(categories);

            // Clearing the pending list makes later CanTranslateChanged events do nothing until a
            // new response arrives.
            _pendingProtoCategories = null;

            _logger.Info("SymbolCategoryRepository is ready");
            IsReady = true;
            _loaded = true;
        }

        private void RequestCategories()
        {
            _serverCommunicator.SendRequest(new ProtoSymbolCategoryListReq());
        }

        public override void Dispose()
        {
            _translator.CanTranslateChanged -= OnCanTranslateChanged;
            _serverCommunicator.UnregisterCallback<ProtoSymbolCategoryListRes>(OnGroupsReceived);

            base.Dispose();
        }
    }
}
