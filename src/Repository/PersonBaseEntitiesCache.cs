/*
 * Caches PersonBase entries in one lazily created set, loaded from Mongo when it is constructed.
 * Its LocalUpdate does no refresh and only returns a fixed message.
 */
namespace Common.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Datas;
    using Evrifen.Service.Utilities;
    using SharedObject.Cinemas;
    using SharedObject.PersonBases;

    public sealed class PersonBaseEntitiesCache : EntitiesCache<PersonBase>
    {
        private static readonly Lazy<PersonBaseEntitiesCache> Lazy =
            new Lazy<PersonBaseEntitiesCache>(() => new PersonBaseEntitiesCache());

        public static PersonBaseEntitiesCache Instance => Lazy.Value;

        public PersonBaseEntitiesCache()
        {
            if (Count == 0)
            {
                UnionWith(MongoContext.Instance.PersonBaseFactory.GetPersonsBase());
            }
        }

        protected override string LocalUpdate()
        {
            return "no data to return";
        }

        /// <summary>
        /// Returns exact full-name matches first, then names that contain the text, and Union drops
        /// anyone already listed. Names are lowered but the argument is not. So "tom" finds "Tom"
        /// and then "Tom Hanks", while "Tom" finds neither. Entries without a full name are
        /// skipped.
        /// </summary>
        public List<PersonBase> GetPersonsbyName(string name)
        {
            return this.Where(a => !a.FullName.IsNullOrEmpty() &&  a.FullName.ToLower() == name).ToList().Union(this.Where(a => !a.FullName.IsNullOrEmpty() && a.FullName.ToLower().Contains(name))).ToList();
        }
    }
}
