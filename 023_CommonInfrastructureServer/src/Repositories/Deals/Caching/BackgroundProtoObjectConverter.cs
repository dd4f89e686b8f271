/*
 * Runs a subclass's conversion of an array of proto objects on the thread pool and wraps the
 * outcome in a result that is always marked successful. If the conversion fails, the result holds
 * an empty array, so callers that read Items never have to handle a failed promise.
 */
namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    using System.Collections.Generic;

    using Common.Domain.Promises;

    public class BackgroundProtoObjectConversionResult<TProtoObject> : PromiseResult
    {
        public BackgroundProtoObjectConversionResult(TProtoObject[] items) : base(true)
        {
            Items = items;
        }

        public TProtoObject[] Items { get; }
    }

    public abstract class BackgroundProtoObjectConverter<TOldProtoObject, TNewProtoObject> : IBackgroundProtoObjectConverter<TOldProtoObject, TNewProtoObject>
    {
        private readonly IBackgroundPromiseExecutor _backgroundPromiseExecutor;
        private TNewProtoObject[] _emptyNewProtoObjectArray;

        protected BackgroundProtoObjectConverter(IBackgroundPromiseExecutor backgroundPromiseExecutor)
        {
            _backgroundPromiseExecutor = backgroundPromiseExecutor;
        }

        public IPromise<BackgroundProtoObjectConversionResult<TNewProtoObject>> ConvertTo(TOldProtoObject[] source)
        {
            // The conversion runs off the calling thread, and ConvertResult sends the background
            // result to the success or the failure handler, either of which builds the returned
            // result.
            return _backgroundPromiseExecutor.ExecuteInThreadPool(() => ConvertProtoObjects(source)).ConvertResult(
                OnConversionSucceeded, OnConversionFailed);
        }

        protected abstract TNewProtoObject[] ConvertProtoObjects(IEnumerable<TOldProtoObject> source);

        private BackgroundProtoObjectConversionResult<TNewProtoObject> OnConversionFailed(
            BackgroundPromiseResult<TNewProtoObject[]> result)
        {
            // A failed conversion is reported as a success with zero items, and the failure's
            // cause is not kept.
            _emptyNewProtoObjectArray = new TNewProtoObject[0];
            return new BackgroundProtoObjectConversionResult<TNewProtoObject>(_emptyNewProtoObjectArray);
        }

        private static BackgroundProtoObjectConversionResult<TNewProtoObject> OnConversionSucceeded(
            BackgroundPromiseResult<TNewProtoObject[]> result)
        {
            return new BackgroundProtoObjectConversionResult<TNewProtoObject>(result.InnerResult);
        }
    }
}
