using System.Collections.Generic;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core
{
	/// <summary>
	/// Callback that receives PremiumWeatherViewModel.Polygon data when weather polygons update.
	/// </summary>
	public interface IWeatherPolygonsUpdated
	{
		void OnWeatherPolygonsUpdatedHandler(List<PremiumWeatherViewModel.Polygon> polygonData);
	}
}
