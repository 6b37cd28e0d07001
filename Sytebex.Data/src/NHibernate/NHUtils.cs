/*
 * Small NHibernate helpers: Unproxy builds a new instance of the same tree item type that carries
 * only the Id, and IsProxy checks whether an object is an NHibernate proxy.
 */
using FluentNHibernate;
using FluentNHibernate.Automapping;
using Sytebex.Data.Model;
using NHibernate;
using NHibernate.Proxy;
using System;

namespace Sytebex.Data.NHibernate
{
    public static class NHUtils
    {
        public static T Unproxy<T>(this T @object) where T : ITreeItem, new()
        {
            // Every member other than Id keeps whatever the parameterless constructor sets,
            // because Id is the only value copied from the source object.
            var newObj = Activator.CreateInstance<T>();
            newObj.Id = @object.Id;

            return newObj;
        }

        public static bool IsProxy(object @object)
        {
            return (@object is INHibernateProxy);
        }
    }
}
