/*
 * Gives sentiment per symbol name, with Subscribe and Unsubscribe keyed by the same name.
 */
namespace Common.Domain.CId.Sentiments
{
    public interface ILiveSentimentRepository
    {
        ISymbolSentiment GetSentiment(string symbolName);
        void Subscribe(string symbolName);
        void Unsubscribe(string symbolName);
    }
}
