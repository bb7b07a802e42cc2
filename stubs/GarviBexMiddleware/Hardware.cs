// Stand-in for the outside machine middleware, which can't be had (see README.md): it plays the
// machine's hardware in memory. Only what SelmeVel calls, plus the machine-side calls
// (DigitalIO.Active, Motor.Enable / Disable) with which a host or a test plays the machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarviBexMiddleware.GarviBex
{
    public enum HardwarePart
    {
        /// <summary>The whole machine.</summary>
        None,
    }

    public interface ISensors
    {
        void GetDigitalIOs(HardwarePart part, out DigitalIO[] ios);
    }

    public interface IMotors
    {
        void GetMotors(HardwarePart part, out Motor[] motors);
    }

    public interface IHardwareManager
    {
        ISensors Sensors { get; }
        IMotors Motors { get; }
    }

    /// <summary>The machine's hardware: the digital I/Os and motors it was built with.</summary>
    public class HardwareManager : IHardwareManager, ISensors, IMotors
    {
        private readonly DigitalIO[] _ios;
        private readonly Motor[] _motors;

        public HardwareManager(IEnumerable<DigitalIO> ios, IEnumerable<Motor> motors)
        {
            _ios = ios.ToArray();
            _motors = motors.ToArray();
        }

        public ISensors Sensors { get { return this; } }

        public IMotors Motors { get { return this; } }

        public void GetDigitalIOs(HardwarePart part, out DigitalIO[] ios)
        {
            ios = (DigitalIO[])_ios.Clone();
        }

        public void GetMotors(HardwarePart part, out Motor[] motors)
        {
            motors = (Motor[])_motors.Clone();
        }
    }

    public class DigitalIO
    {
        private bool _active;

        public DigitalIO(string name, bool allowChange)
        {
            Name = name;
            AllowChange = allowChange;
        }

        /// <summary>The full dotted path, e.g. "Cell.Door.Closed".</summary>
        public string Name { get; private set; }

        /// <summary>True for an output.</summary>
        public bool AllowChange { get; private set; }

        /// <summary>The state; every write reaches the wrappers on this I/O.</summary>
        public bool Active
        {
            get { return _active; }
            set
            {
                _active = value;
                if (Written != null) Written(this, EventArgs.Empty);
            }
        }

        internal event EventHandler Written;

        internal static string ShortName(string fullName)
        {
            return fullName.Substring(fullName.LastIndexOf('.') + 1);
        }
    }

    public class SensorWrapper : IDisposable
    {
        public SensorWrapper(DigitalIO sensor, IHardwareManager hardwareManager)
        {
            Sensor = sensor;
            Sensor.Written += Sensor_Written;
        }

        public DigitalIO Sensor { get; private set; }

        public string Name { get { return DigitalIO.ShortName(Sensor.Name); } }

        public string FullName { get { return Sensor.Name; } }

        /// <summary>Raised after every write of the I/O, from here or from the machine.</summary>
        public event EventHandler StatusChanged;

        public void SetStatus(bool active)
        {
            Sensor.Active = active;
        }

        private void Sensor_Written(object sender, EventArgs e)
        {
            if (StatusChanged != null) StatusChanged(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Sensor.Written -= Sensor_Written;
        }
    }

    public class Limit
    {
        public Limit(int min, int max)
        {
            Min = min;
            Max = max;
        }

        public int Min { get; private set; }
        public int Max { get; private set; }
    }

    public enum eMotorRunDirection
    {
        Left,
        Right,
    }

    internal enum MotorEvent
    {
        StartRequested,
        Started,
        StopRequested,
        Stopped,
        EnableRequested,
        Enabled,
        DisableRequested,
        Disabled,
        HomeRequested,
        Homed,
    }

    /// <summary>A motor; a move travels Speed units every 50 ms until it reaches its target or is stopped.</summary>
    public class Motor
    {
        private Timer _travel;
        private int? _target;
        private int _direction;
        private bool _homing;

        public Motor(string name, bool isStartStop, bool isPositionable, Limit speedLimit, Limit valueLimit)
        {
            Name = name;
            IsStartStop = isStartStop;
            IsPositionable = isPositionable;
            SpeedLimit = speedLimit;
            ValueLimit = valueLimit;
            Speed = speedLimit.Min;
            Position = valueLimit.Min;
        }

        public string Name { get; private set; }
        public bool IsStartStop { get; private set; }
        public bool IsPositionable { get; private set; }
        public Limit SpeedLimit { get; private set; }
        public Limit ValueLimit { get; private set; }
        public bool Enabled { get; private set; }
        public int Position { get; private set; }
        public int Speed { get; set; }

        internal event EventHandler<MotorEvent> Raised;

        /// <summary>Machine side: the motor is enabled.</summary>
        public void Enable()
        {
            Raise(MotorEvent.EnableRequested);
            Enabled = true;
            Raise(MotorEvent.Enabled);
        }

        /// <summary>Machine side: the motor is disabled.</summary>
        public void Disable()
        {
            Raise(MotorEvent.DisableRequested);
            Enabled = false;
            Raise(MotorEvent.Disabled);
        }

        internal void Run(int position)
        {
            _homing = false;
            Begin(position, 0);
        }

        internal void Start(eMotorRunDirection direction)
        {
            _homing = false;
            Begin(null, direction == eMotorRunDirection.Left ? -1 : 1);
        }

        internal void Home()
        {
            Raise(MotorEvent.HomeRequested);
            _homing = true;
            Begin(ValueLimit.Min, 0);
        }

        internal void Stop()
        {
            Raise(MotorEvent.StopRequested);
            End();
        }

        private void Begin(int? target, int direction)
        {
            Raise(MotorEvent.StartRequested);
            _target = target;
            _direction = direction;
            if (_travel == null)
            {
                _travel = new Timer() { Interval = 50 };
                _travel.Tick += Travel_Tick;
            }
            _travel.Start();
            Raise(MotorEvent.Started);
        }

        private void Travel_Tick(object sender, EventArgs e)
        {
            int step = Math.Max(1, Speed);
            if (_target == null)
            {
                Position += _direction * step;
                return;
            }
            int target = _target.Value;
            Position = Math.Abs(target - Position) <= step ? target : Position + Math.Sign(target - Position) * step;
            if (Position != target) return;
            End();
            if (_homing)
            {
                _homing = false;
                Raise(MotorEvent.Homed);
            }
        }

        private void End()
        {
            if (_travel != null) _travel.Stop();
            Raise(MotorEvent.Stopped);
        }

        private void Raise(MotorEvent motorEvent)
        {
            if (Raised != null) Raised(this, motorEvent);
        }
    }

    public class MotorWrapper : IDisposable
    {
        public class MotorEventArgs : EventArgs
        {
            public MotorEventArgs(Motor motor)
            {
                Motor = motor;
            }

            public Motor Motor { get; private set; }
        }

        public MotorWrapper(Motor motor, IHardwareManager hardwareManager)
        {
            Motor = motor;
            Motor.Raised += Motor_Raised;
        }

        public Motor Motor { get; private set; }

        public string Name { get { return DigitalIO.ShortName(Motor.Name); } }

        public string FullName { get { return Motor.Name; } }

        public int Speed
        {
            get { return Motor.Speed; }
            set { Motor.Speed = value; }
        }

        /// <summary>The events are raised on this control's thread.</summary>
        public Control ThreadSyncControl { get; set; }

        public event EventHandler<MotorEventArgs> StartRequested;
        public event EventHandler<MotorEventArgs> Started;
        public event EventHandler<MotorEventArgs> StopRequested;
        public event EventHandler<MotorEventArgs> Stopped;
        public event EventHandler<MotorEventArgs> EnableRequested;
        public event EventHandler<MotorEventArgs> Enabled;
        public event EventHandler<MotorEventArgs> DisableRequested;
        public event EventHandler<MotorEventArgs> Disabled;
        public event EventHandler<MotorEventArgs> HomeRequested;
        public event EventHandler<MotorEventArgs> Homed;

        /// <summary>Moves to position; Stopped is raised once it is reached.</summary>
        public void Run(int position)
        {
            Motor.Run(position);
        }

        /// <summary>Moves in that direction until Stop().</summary>
        public void Start(eMotorRunDirection direction)
        {
            Motor.Start(direction);
        }

        public void Stop()
        {
            Motor.Stop();
        }

        /// <summary>Runs to the lower limit, then raises Homed.</summary>
        public void Home()
        {
            Motor.Home();
        }

        private void Motor_Raised(object sender, MotorEvent motorEvent)
        {
            Control sync = ThreadSyncControl;
            if (sync != null && sync.InvokeRequired)
            {
                sync.BeginInvoke(new EventHandler<MotorEvent>(Motor_Raised), sender, motorEvent);
                return;
            }
            EventHandler<MotorEventArgs> handler = null;
            switch (motorEvent)
            {
                case MotorEvent.StartRequested: handler = StartRequested; break;
                case MotorEvent.Started: handler = Started; break;
                case MotorEvent.StopRequested: handler = StopRequested; break;
                case MotorEvent.Stopped: handler = Stopped; break;
                case MotorEvent.EnableRequested: handler = EnableRequested; break;
                case MotorEvent.Enabled: handler = Enabled; break;
                case MotorEvent.DisableRequested: handler = DisableRequested; break;
                case MotorEvent.Disabled: handler = Disabled; break;
                case MotorEvent.HomeRequested: handler = HomeRequested; break;
                case MotorEvent.Homed: handler = Homed; break;
            }
            if (handler != null) handler(this, new MotorEventArgs(Motor));
        }

        public void Dispose()
        {
            Motor.Raised -= Motor_Raised;
        }
    }
}
