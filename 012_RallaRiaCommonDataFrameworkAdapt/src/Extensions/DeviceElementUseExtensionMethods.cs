/*
 * Reads per-element work states that are packed two bits per device element into one consolidated
 * numeric value.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class DeviceElementUseExtensionMethods
	{
		private const uint ZeroBitMask = 0x00000000;

		public static Int64 GetBitmaskForWorkState(this DeviceElementUse deviceElementUse)
		{
			uint retVal = ZeroBitMask;
			// The mask covers two bits at bit 2*Order; for example, Order 3 gives 0x3 << 6 = 0xC0.
			// C# masks an int shift count to five bits, so Order 16 wraps back to 0x3.
			Int64 mask = retVal | (uint) (0x3 << (2 * deviceElementUse.Order));
			return mask;
		}

		public static bool GetWorkingStateFromConsolidatedValue(this DeviceElementUse deviceElementUse, RepresentationValue consolidatedState)
		{
			if (consolidatedState == null)
			{
				return true;
			}

			double doubleValue = ((NumericRepresentationValue) consolidatedState).Value.Value;
			int newOrder = deviceElementUse.Order % 16;
			// Order % 16 matches that wrap. The two-bit field is shifted down and compared with
			// WorkStateChangedToOnFromOff, and a null state counts as working.
			return (int)(((long) doubleValue & deviceElementUse.GetBitmaskForWorkState()) >> (2 * newOrder)) == (int) ConsolidatedWorkStateBits.WorkStateChangedToOnFromOff;
		}
	}
}
