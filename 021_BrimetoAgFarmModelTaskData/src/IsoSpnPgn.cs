namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// SAE J1939 / ISO 11783 parameter group numbers (PGN) of the tractor messages that a time log
    /// can record by PGN instead of by DDI.
    /// </summary>
    internal enum IsoSpnPgn : uint
    {
        /// <summary>Electronic Engine Controller 2 (engine percent load at current speed).</summary>
        EngineLoadPgn = 61443,
        /// <summary>Electronic Engine Controller 1 (engine speed).</summary>
        EngineSpeedPgn = 61444,
        /// <summary>Lighting command (stop lights).</summary>
        Pgn = 65089,
        /// <summary>Rear PTO output shaft (speed, engagement).</summary>
        PtoPgn = 65091,
        /// <summary>Rear hitch status (position, in-work, draft).</summary>
        HitchPgn = 65093,
        /// <summary>Wheel-based speed and distance.</summary>
        WheelBasedMachineSpeedPgn = 65097,
        /// <summary>Ground-based speed and distance.</summary>
        GroundSpeedRadarPgn = 65098,
        /// <summary>Engine hours, revolutions (engine total hours of operation).</summary>
        TachographPgn = 65253,
        /// <summary>Engine temperature 1 (coolant and fuel temperature).</summary>
        DashBoardGaugesPgn = 65262,
        /// <summary>Engine fluid level/pressure 1 (engine oil pressure).</summary>
        ServiceInfoPgn = 65263,
        /// <summary>Fuel economy (engine fuel rate).</summary>
        FuelInfoPgn = 65266,
        /// <summary>Ambient conditions (ambient air temperature).</summary>
        AmbientConditionsPgn = 65269,
        /// <summary>Inlet/exhaust conditions 1 (engine air filter differential pressure).</summary>
        IlluminationPgn = 65270,
        /// <summary>Vehicle electrical power 1 (battery potential).</summary>
        BatteryPotentialPowerInputPgn = 65271,
        /// <summary>Transmission fluids 1 (oil pressure and temperature).</summary>
        TransmissionInfoPgn = 65272
    }
}
