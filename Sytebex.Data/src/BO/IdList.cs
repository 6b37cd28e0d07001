/*
 * Carries untyped ids for entities of type T, with EntityType fixed to typeof(T); Count is set
 * separately and is not computed from Ids.
 */
using Sytebex.Data.BO;
using Sytebex.Data.Infrastructure;
using System;
using System.Collections.Generic;

namespace Sytebex.Data.BO
{
    public class IdList<T> : IIdList
    {

        public IdList()
        {
            Ids = new List<Object>();
            EntityType = typeof(T);
        }

        public int Count { get; set; }
        public IList<Object> Ids { get; set; }

        public Type EntityType { get; private set; }

    }
}
