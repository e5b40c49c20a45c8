using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
	//Class definition for the item in the list of commodities
	//in Contracts > Dashboard
	public class ContractProductDashboardViewModel
	{
		//List of contracts within a commodity
		public List<FarmContractViewModel> Contracts { get; set; }

		//Properties relating to the commodity
		//Used for gruping in collection views
		public int CropTypeId;
		public string CropString;
		public string CropDescription;
		public string CropVariety;
		public int CropYear;
		public decimal TotalPrice;
		public decimal AverageWeightedPrice;
		public decimal TotalInventory;
		public string Unit;

		//Display string
		public string DisplayString
		{
			// Example: CropYear 2023 and CropString "Canola" give "2023: Canola".
			get { return string.Format("{0}: {1}", CropYear, CropString); }
		}

		public string FullCommodityString
		{
			get
			{
				// Without a description only the crop name is shown, so there is no trailing " -
				// ".
				if (!string.IsNullOrEmpty(CropDescription))
				{
					return CropString + " - " + CropDescription;		
				}
				return CropString;
			}
		}

		//Class constructor
		public ContractProductDashboardViewModel()
		{
			Contracts = new List<FarmContractViewModel>();
		}

		public ContractProductDashboardViewModel(int cropTypeId, string cropName, string desc, string variety) : this()
		{
			this.CropTypeId = cropTypeId;
			this.CropString = cropName;
			this.CropDescription = desc;
			this.CropVariety = variety;
		}
	}
}
