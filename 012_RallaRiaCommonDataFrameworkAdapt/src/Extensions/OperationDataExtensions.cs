/*
 * Flattens the device element uses of an operation across every depth from 0 through MaxDepth into
 * one list, in depth order.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class OperationDataExtensions
	{
		public static List<DeviceElementUse> GetAllDeviceElementUses(this OperationData operationData)
		{
			List<DeviceElementUse> retVal = new List<DeviceElementUse>();

			// GetDeviceElementUses is a delegate, and when it is unset the result is an empty
			// list. A depth that returns null is skipped.
			if (operationData.GetDeviceElementUses == null)
			{
				return retVal;
			}

			for (int i = 0; i <= operationData.MaxDepth; i++)
			{
				IEnumerable<DeviceElementUse> deviceElementUses = operationData.GetDeviceElementUses(i);

				if (deviceElementUses != null)
				{
					retVal.AddRange(deviceElementUses);
				}
			}

			return retVal;
		}
	}
}
