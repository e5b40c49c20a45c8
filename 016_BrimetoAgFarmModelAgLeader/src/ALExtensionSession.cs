namespace Brimeto.Ag.FarmModel.AgLeader
{
	using System.Linq;

	internal static class ALExtensionSession
	{
		/// <summary>
		/// Method used to get existing product use information from a session which already includes the product, else create and return the corresponding product use.
		/// If the passed product does not exist in the summary, it will be added to the summary as new and also become part of the current session.
		/// </summary>
		/// <param name="session">A session instance.</param>
		/// <param name="product">A Product instance.</param>
		/// <param name="summary">The summary the product is added to when missing.</param>
		/// <returns>A product use instance with as product property the passed Product instance.</returns>
		public static ProductUse GetOrCreateProductUse(this
				Brimeto.Ag.FarmModel.Session session, Product product, Summary summary)
		{
			// Matching uses ==, so one session never holds two uses of the same product.
			ProductUse productUse = session.Products.FirstOrDefault(pu => pu.Product == product);

			if (productUse == null)
			{
				// The product goes into the summary before the session refers to it, so every
				// product used by a session is also listed in the summary.
				if (!summary.Products.Any(p => p == product))
				{
					summary.Products.Add(product);
				}

				// A new use starts with only its product set; the caller fills in amounts on the
				// returned instance.
				productUse = new ProductUse { Product = product };
				session.Products.Add(productUse);
			}

			return productUse;
		}

		/// <summary>
		/// Method used to get existing operator use information from a session which already includes the operator, else create and return the corresponding operator use.
		/// If the passed operator does not exist in the summary, it will be added to the summary as new and also become part of the current session.
		/// </summary>
		/// <param name="session">A session instance.</param>
		/// <param name="fmOperator">An Operator object.</param>
		/// <param name="summary">The summary the operator is added to when missing.</param>
		/// <returns>An OperatorUse instance with as Operator property the passed operator instance.</returns>
		public static OperatorUse GetOrCreateOperatorUse(this Brimeto.Ag.FarmModel.Session session, Operator fmOperator, Summary summary)
		{
			// Follows the same rule as products: at most one use per operator per session, and the
			// operator is listed in the summary first.
			OperatorUse operatorUse = session.Operators.FirstOrDefault(ou => ou.Operator == fmOperator);

			if (operatorUse == null)
			{
				if (!summary.Operators.Any(o => o == fmOperator))
				{
					summary.Operators.Add(fmOperator);
				}

				operatorUse = new OperatorUse() { Operator = fmOperator };

				session.Operators.Add(operatorUse);
			}

			return operatorUse;
		}

		/// <summary>
		/// Gets or creates a vehicle use.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="vehicle">The vehicle.</param>
		/// <param name="summary">The summary.</param>
		public static VehicleUse GetOrCreateVehicleUse(this Brimeto.Ag.FarmModel.Session session, Vehicle vehicle, Summary summary)
		{
			// Follows the same rule as products: at most one use per vehicle per session, and the
			// vehicle is listed in the summary first.
			VehicleUse vehicleUse = session.Vehicles.FirstOrDefault(o => o.Vehicle == vehicle);

			if (vehicleUse == null)
			{
				if (!summary.Vehicles.Any(v => v == vehicle))
				{
					summary.Vehicles.Add(vehicle);
				}

				vehicleUse = new VehicleUse() { Vehicle = vehicle };

				session.Vehicles.Add(vehicleUse);
			}

			return vehicleUse;
		}

		/// <summary>
		/// Gets or creates an implement use.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="implement">The implement.</param>
		/// <param name="summary">The summary.</param>
		public static ImplementUse GetOrCreateImplementUse(this Brimeto.Ag.FarmModel.Session session, Implement implement, Summary summary)
		{
			// Follows the same rule as products: at most one use per implement per session, and
			// the implement is listed in the summary first.
			ImplementUse implementUse = session.Implements.FirstOrDefault(iu => iu.Implement == implement);

			if (implementUse == null)
			{
				if (!summary.Implements.Any(i => i == implement))
				{
					summary.Implements.Add(implement);
				}

				implementUse = new ImplementUse() { Implement = implement };

				session.Implements.Add(implementUse);
			}

			return implementUse;
		}
	}
}
