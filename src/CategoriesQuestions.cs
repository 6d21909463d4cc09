/*
 * Keeps one lazily created CategoriesQuestions whose Entities map French genre keys, such as
 * "comédie" or "science fiction", to French phrases naming that kind of film. Several of the
 * phrases add a "\n" followed by example titles in parentheses.
 */
namespace Common
{
    using System.Collections.Generic;

    public class CategoriesQuestions
    {
        private static CategoriesQuestions _instance;

        /// <summary>
        /// The instance is built on the first read and reused after that. Because the constructor
        /// is private, this property is the only way to get one.
        /// </summary>
        public static CategoriesQuestions Instance => _instance ?? (_instance = new CategoriesQuestions());

        private CategoriesQuestions()
        {
            Entities = new Dictionary<string, string>
            {
                {"action", "les films d'action" },
                {"comédie", "les films de comédie" },

                {"romance", "les films de romance" },
                {"science fiction", "les films de science fiction" },
                {"fantastique", "les films fantastiques \n (ex. Harry Potter, seigneur des anneaux)" },
                {"drame", "les films de type drame" },
                {"animation", "les films d'animation" },
                {"aventure", "les films d'aventure \n (ex. Pirates des Caraïbes)" },
                {"biopic", "les films de type biopic \n (ex. Steve Jobs, Le Discours d'un roi)" },
                {"famille", "les films de type famille \n (ex: Zootopie)" },
                {"péplum", "les films de type péplum \n (ex: Gladiator,Exodus: Gods and Kings,Troie)" },
                {"epouvante-horreur", "les films de type epouvante-horreur \n (ex: Exorcisme, Conjuring)" },
                {"guerre", "les films de guerre \n (ex: Inglourious Basterds)" },
                {"musical", "les films sur la musique" }
            };
        }

        /// <summary>
        /// The setter is public, so a caller can replace the whole map for every user of Instance.
        /// Keys use the default case-sensitive string comparer, so "Action" does not find "action".
        /// </summary>
        public Dictionary<string, string> Entities { get; set; }
    }
}
