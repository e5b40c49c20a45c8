/*
 * Adds an object to the Documents collection whose generic element type has the same full name as
 * the object's type, or as the given baseType. The collection is found through reflection and the
 * object is added by invoking its Add method.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class DocumentsExtensions
	{
		public static void AddToCollection(this Documents documents, object objectToEvaulate, Type baseType = null)
		{
			var type = baseType == null ? objectToEvaulate.GetType() : baseType;
			var collection = documents.GetCollectionForObject(type);
			// Unlike the Catalog version, no base-type fallback is tried, so a missing collection
			// throws at once.
			if (collection == null) throw new InvalidOperationException("could not find related collection in documents");
			var addMethod = collection.GetType().GetMethod("Add");
			addMethod.Invoke(collection, new[] { objectToEvaulate });
		}

		private static object GetCollectionForObject(this Documents documents, Type type)
		{
			// SingleOrDefault throws if two generic properties share that element type name.
			var collection = documents.GetType().GetProperties().Where(x => x.PropertyType.GenericTypeArguments.Any()).SingleOrDefault(x => x.PropertyType.GetGenericArguments().First().FullName == type.ToString());
			return collection == null ? null : collection.GetValue(documents);
		}
	}
}
