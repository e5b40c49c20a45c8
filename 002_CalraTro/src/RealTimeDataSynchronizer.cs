/*
 * Runs one repeating timer per farm and, on each tick, starts a real-time sync of that farm
 * through a new CloudSynchronizer. Callers reach the single shared instance, start or replace a
 * farm's timer with StartBackgroundSyncForFarm, and stop it with StopBackgroundSyncForFarm or
 * StopAllSync. The dictionary of timers is the only state these methods share. Each timer carries
 * its farm id in a FarmSyncEventArgs, which Timer_TimeElapsed reads back to pick that farm's asset
 * settings and bearer token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using CalraTro;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using Talbebex.PclTimer;

namespace CalraTro
{
    /// <summary>
    /// Class to download realtime updates from the service in the background
    /// at a specified interval
    /// </summary>
    public class RealTimeDataSynchronizer
    {
        /// <summary>
        /// Created on first access to Instance, with no locking around the null check.
        /// </summary>
        private static RealTimeDataSynchronizer _instance;

        /// <summary>
        /// Holds one timer per farm id; a farm id is absent once its sync has been stopped.
        /// </summary>
        private Dictionary<int, CountDownTimer> farmTimerDictionaries;

        class FarmSyncEventArgs : EventArgs
        {
            public int FarmId { get; set; }

            public FarmSyncEventArgs(int farmId)
            {
                FarmId = farmId;
            }
        }

        public static RealTimeDataSynchronizer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RealTimeDataSynchronizer();
                }

                return _instance;
            }
        }

        private RealTimeDataSynchronizer()
        {
            farmTimerDictionaries = new Dictionary<int, CountDownTimer>();
        }

        /// <summary>
        /// Starting twice with the same interval, such as farm 5 at 30 seconds, leaves the running
        /// timer alone. A different interval stops that timer and installs a new one.
        /// </summary>
        public void StartBackgroundSyncForFarm(int farmId, double intervalInSeconds)
        {
            if(farmTimerDictionaries.ContainsKey(farmId))
            {
                CountDownTimer existingTimer = null;
                farmTimerDictionaries.TryGetValue(farmId, out existingTimer);
                if (existingTimer!=null && existingTimer.CountDownInterval == TimeSpan.FromSeconds(intervalInSeconds))
                {
                    //avoid overriding something with the same interval and type
                    return;
                }

                StopBackgroundSyncForFarm(farmId);
            }

            FarmSyncEventArgs args = new FarmSyncEventArgs(farmId);

            var timer = new CountDownTimer(TimeSpan.FromSeconds(intervalInSeconds));
            timer.TimeElapsed += Timer_TimeElapsed;
            // The handler relies on this argument to know which farm fired.
            timer.TimeElapsedArgument = args;
            timer.Repeat = true;
            farmTimerDictionaries.Add(farmId, timer);
            timer.Start();
        }
            

        public void StopBackgroundSyncForFarm(int farmId)
        {
            if(!farmTimerDictionaries.ContainsKey(farmId))
            {
                return;
            }

            CountDownTimer existingTimer = null;
            farmTimerDictionaries.TryGetValue(farmId, out existingTimer);
            if (existingTimer != null)
            {
                existingTimer.Stop();
                existingTimer.Reset();
                // Detaching the handler and the argument means a stopped timer no longer calls
                // Timer_TimeElapsed for this farm.
                existingTimer.TimeElapsed -= Timer_TimeElapsed;
                existingTimer.TimeElapsedArgument = null;
            }

            farmTimerDictionaries.Remove(farmId);
        }
        public void StopAllSync()
        {
            // The keys are copied first because StopBackgroundSyncForFarm removes entries, and
            // changing the dictionary while enumerating its keys would throw.
            var farmIDs = farmTimerDictionaries.Keys.ToList();

            foreach (int id in farmIDs)
            {
                StopBackgroundSyncForFarm(id);
            }
        }


        void Timer_TimeElapsed(object sender, EventArgs e)
        {
            int farmId = (e as FarmSyncEventArgs).FarmId;
            string databasePath = ViewModelBag.PhoneDatabaseDir + "Data/" + ViewModelBag.AccountName;

            // A fresh synchronizer is built on every tick from the current ViewModelBag account
            // and app settings.
            var synchronizer = new  CloudSynchronizer(Database.Instance, databasePath, SysAppSettings.GetSettings().SyncServerUrl, ViewModelBag.GetUserAgent(0), 0m, 0m, SysAppSettings.GetSettings().DataCenterUrl,SysAppSettings.GetSettings().CFSyncUrl);

            var settings = new AssetSettingsViewModel();
            // The timer's farm is synced, with the BearerToken of that farm's asset settings.
            settings.GetByFarmId(farmId);

            // Called without await, so the handler does not wait on any task this call returns.
            synchronizer.SynchronizeCFRealTimeDataAsync(ViewModelBag.AccountKey, settings.BearerToken, farmId);
        }
    }

}
