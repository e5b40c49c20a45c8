using Mitevex.Core.ViewModel;
using Xamarin.Forms;

namespace Mitevex.Core
{
	public partial class PremiumWeatherCustomRangePage : MitevexContentPage
    {
        public PremiumWeatherCustomRangePage()
        {
            InitializeComponent();
            InitializeUI();
        }

        private void InitializeUI()
        {
            // The times are set first: setting a date raises DateSelected, whose handler stores
            // the date with the end picker's time. With no stored start, the time comes from a
            // date-only picker value, so it is midnight. With a stored start, the stored time of
            // day is kept.
            startTimePicker.Time = (ViewModelBag.PremiumWeatherPolygonStartDate ?? startDatePicker.Date.AddDays(-15)).TimeOfDay;
            endTimePicker.Time = (ViewModelBag.PremiumWeatherPolygonEndDate ?? endDatePicker.Date.AddDays(-1)).TimeOfDay;
            // set default dates
            startDatePicker.Date = ViewModelBag.PremiumWeatherPolygonStartDate ?? startDatePicker.Date.AddDays(-15);
            endDatePicker.Date = ViewModelBag.PremiumWeatherPolygonEndDate ?? endDatePicker.Date.AddDays(-1);

            // The time handlers are attached only after the initial times are set, so those
            // assignments do not write into ViewModelBag.
            startTimePicker.PropertyChanged += startTimePicker_PropertyChanged;
            endTimePicker.PropertyChanged += endTimePicker_PropertyChanged;
        }

        /// <summary>
        /// Only picker dates are compared, so a same-day range passes whatever the times are.
        /// </summary>
        private void startDatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // validate the dates 
            // start date cannot be greater than end date
            var timeDifference = (endDatePicker.Date - e.NewDate).TotalHours;
            if(timeDifference < 0)
            {
                // Setting Date back raises DateSelected again, this time with the old date, which
                // then passes the check.
                startDatePicker.Date = e.OldDate;
                DisplayAlert(null, CommonExtensionMethods.CoreTranslate("DateValidationError"), CommonExtensionMethods.CoreTranslate("ok"));
            }
            else
            {
                // Keeps the stored start time of day, or midnight if none is stored. The end
                // handler takes its time from the picker instead.
                var startTime = (ViewModelBag.PremiumWeatherPolygonStartDate ?? startDatePicker.Date.AddDays(-15)).TimeOfDay;
                ViewModelBag.PremiumWeatherPolygonStartDate = e.NewDate + startTime;
			}
        }

        private void endDatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // validate the end date, shouldn't be less than start date
            var timeDifference = (e.NewDate - startDatePicker.Date).TotalHours;
			if (timeDifference < 0)
			{
				endDatePicker.Date = e.OldDate;
                DisplayAlert(null, CommonExtensionMethods.CoreTranslate("endDateCannotBeBeforeStartDate"), CommonExtensionMethods.CoreTranslate("ok"));
			}
			else
			{
                var endTime = endTimePicker.Time;
                ViewModelBag.PremiumWeatherPolygonEndDate = e.NewDate + endTime;
			}
        }

        private void startTimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // update selected times
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
            {
                var startTime = startTimePicker.Time;
                // With no stored start, the picker date is combined with the new time.
                ViewModelBag.PremiumWeatherPolygonStartDate = (ViewModelBag.PremiumWeatherPolygonStartDate ?? startDatePicker.Date).Date + startTime;
            }
        }

        private void endTimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // update selected times
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
            {
                var endTime = endTimePicker.Time;
                ViewModelBag.PremiumWeatherPolygonEndDate = (ViewModelBag.PremiumWeatherPolygonEndDate ?? endDatePicker.Date).Date + endTime;
            }
        }
    }
}
