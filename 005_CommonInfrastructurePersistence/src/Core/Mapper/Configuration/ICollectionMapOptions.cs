namespace Core.Mapper.Configuration {
  public interface ICollectionMapOptions {
    /// <summary>
    /// Items of different types in one collection: each stored item gets the named field, holding
    /// the value registered for its type, and the field picks the type to create when it is read.
    /// </summary>
    ICollectionMapOptions DiscriminateOnField(string fieldName);

    ICollectionMapOptions DiscriminatorValueFor<TItem>(string discriminatorValue);
  }
}
