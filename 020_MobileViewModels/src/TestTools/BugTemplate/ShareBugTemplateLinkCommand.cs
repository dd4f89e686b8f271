/*
 * Command that builds a bug-template link and passes it to the share service. The container gives
 * each dependent its own instance.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.BugTemplate
{
    [Export(InstanceKind.PerDependency, typeof(IShareBugTemplateLinkCommand))]
    public class ShareBugTemplateLinkCommand : MobileCommandBase, IShareBugTemplateLinkCommand
    {
        private readonly IShareLinkService _shareLinkService;
        private readonly IBugTemplateLinkService _bugTemplateLinkService;

        public ShareBugTemplateLinkCommand(IShareLinkService shareLinkService, IBugTemplateLinkService bugTemplateLinkService)
            : base(true)
        {
            _shareLinkService = shareLinkService;
            _bugTemplateLinkService = bugTemplateLinkService;
        }

        /// <summary>
        /// Runs on the main thread. The link is created again on every execution instead of being
        /// cached, and the result goes straight to the share service.
        /// </summary>
        protected override void ExecuteForMainThread()
        {
            _shareLinkService.Share(_bugTemplateLinkService.CreateBugTemplateLink());
        }
    }
}
