/*
 * Base view model that adds an awaitable Initialization task on top of propagated validation.
 * Every read of Initialization calls GetInitializationTask again. An override that starts new work
 * on each call would therefore start it on every read.
 */
using Common.ViewModels.Validation;
using Mobile.Domain.Async;
using System.Threading.Tasks;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels
{
    public class ViewModelWithInitialization : ViewModelWithPropagatedValidation, IAsyncInitialization
    {
        protected ViewModelWithInitialization(IAbstractValidator validator, ValidationMode validationMode = ValidationMode.OnPropertyChanged)
            : base(validator, validationMode)
        {
        }

        public Task Initialization
        {
            get { return GetInitializationTask(); }
        }

        protected virtual Task GetInitializationTask()
        {
            // The default is an already completed task, so awaiting a view model without startup
            // work finishes at once.
            return Task.FromResult(default(object));
        }
    }
}
