namespace Common.SharedObject.Cinemas
{
    using System.Collections.Generic;

    public class EvaluateElement
    {
        public List<EvaluateItem> Items { get; set; }
    }
}
