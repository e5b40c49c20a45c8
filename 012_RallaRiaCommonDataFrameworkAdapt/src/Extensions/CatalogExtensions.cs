/*
 * Adds objects to an ADAPT Catalog through reflection and looks up device element configurations.
 * AddToCollection finds the catalog property whose generic element type has the same full name as
 * the object's type, or as the given baseType, and invokes that collection's Add method.
 * FindDeviceConfiguration filters configurations by resolved id and by the owning device element's
 * context.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class CatalogExtensions
	{
		public static void AddToCollection(this Catalog catalog, object objectToEvaulate, Type baseType = null)
		{
			var type = baseType == null ? objectToEvaulate.GetType() : baseType;
			var collection = catalog.GetCollectionForObject(type);
			if (collection == null)
			{
				// Falls back exactly one level to the base type, so a subclass instance can land
				// in a list declared for its parent; deeper ancestors are not searched.
				collection = catalog.GetCollectionForObject(type.BaseType);
				if (collection == null) throw new InvalidOperationException("could not find related collection in catalog");
			}
			var addMethod = collection.GetType().GetMethod("Add");
			addMethod.Invoke(collection, new[] { objectToEvaulate });
		}

		public static T FindDeviceConfiguration<T>(this Catalog catalog, Guid id, Context context) where T : DeviceElementConfiguration
		{
			// A configuration matches when its FindRallaRiaId equals id and a device element it
			// points to has an IsSetupOrDoc context item equal to context.ToString(); no match
			// returns null, a non-T match makes the cast throw.
			return (T)catalog.DeviceElementConfigurations.FirstOrDefault(x => x.Id.FindRallaRiaId() == id && catalog.DeviceElements.Any(de => de.Id.ReferenceId == x.DeviceElementId && de.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == context.ToString())));
		}

		private static object GetCollectionForObject(this Catalog catalog, Type type)
		{
			// Matching is by type name only, and SingleOrDefault throws if two generic properties
			// share that element type.
			var collection = catalog.GetType().GetProperties().Where(x => x.PropertyType.GenericTypeArguments.Any()).SingleOrDefault(x => x.PropertyType.GetGenericArguments().First().FullName == type.ToString());
			return collection == null ? null : collection.GetValue(catalog);
		}
	}
}
