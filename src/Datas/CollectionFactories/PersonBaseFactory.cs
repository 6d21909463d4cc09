namespace Common.Datas.CollectionFactories
{
    using System.Collections.Generic;
    using MongoDB.Driver;
    using SharedObject.PersonBases;

    public class PersonBaseFactory : CollectionFactory<PersonBase>
    {
        public PersonBaseFactory(IMongoDatabase database)
            : base(database, "persons")
        {
        }

        public List<PersonBase> GetPersonsBase()
        {
            return GetAll();
        }
    }
}
