// Stand-in for the outside machine middleware, which can't be had (see README.md): it plays the
// machine's alarms and requests in memory. Only what SelmeVel calls, plus the machine-side calls
// (RaiseAlarm, RaiseRequest) and the answers the machine received.
using System;
using System.Collections.Generic;
using System.Linq;
using FrameworkMiddleware;

namespace FrameworkMiddleware
{
    /// <summary>A list of handlers that the machine calls; handlers are added with +=.</summary>
    public class RocDelegate<T>
    {
        private Action<T> _handlers;

        public static RocDelegate<T> operator +(RocDelegate<T> rocDelegate, Action<T> handler)
        {
            rocDelegate._handlers += handler;
            return rocDelegate;
        }

        public void SafeDeregisterRocDelegate(Action<T> handler)
        {
            _handlers -= handler;
        }

        internal void Invoke(T arg)
        {
            Action<T> handlers = _handlers;
            if (handlers != null) handlers(arg);
        }
    }
}

namespace GarviBexMiddleware.GarviBex
{
    public enum AlarmSeverity
    {
        Info,
        Warning,
        Error,
        Critical,
    }

    public enum AlarmButtons
    {
        Ok,
        OkCancel,
        YesNo,
        RetryCancel,
        AbortRetryIgnore,
    }

    public enum MessageBoxResult
    {
        Ok,
        Cancel,
        Yes,
        No,
        Abort,
        Retry,
        Continue,
    }

    public class MachineAlarm
    {
        public MachineAlarm()
        {
            Message = ContextInfo = "";
        }

        /// <summary>Given by the machine when the alarm is raised.</summary>
        public int Index { get; set; }
        public int Id { get; set; }
        public int AlarmHandlerId { get; set; }
        public AlarmSeverity Severity { get; set; }
        public string Message { get; set; }
        public string ContextInfo { get; set; }
        public bool MoreDetailsAvailable { get; set; }
        public AlarmButtons Buttons { get; set; }
    }

    public class MachineRequest
    {
        public MachineRequest()
        {
            Message = ContextInfo = "";
        }

        /// <summary>Given by the machine when the request is raised.</summary>
        public int Index { get; set; }
        public int Id { get; set; }
        public string Message { get; set; }
        public string ContextInfo { get; set; }
        public AlarmButtons Buttons { get; set; }
    }

    public class AlarmDetails
    {
        public int Level { get; set; }
        public int Id { get; set; }
        public string Message { get; set; }
    }

    public class AlarmResponse
    {
        public AlarmResponse(int index, MessageBoxResult result)
        {
            Index = index;
            Result = result;
        }

        public int Index { get; private set; }
        public MessageBoxResult Result { get; private set; }
    }

    public class RequestResponse
    {
        public RequestResponse(int index, MessageBoxResult result)
        {
            Index = index;
            Result = result;
        }

        public int Index { get; private set; }
        public MessageBoxResult Result { get; private set; }
    }

    public interface IStateManager
    {
        IEnumerable<MachineAlarm> PendingAlarms { get; }
        IEnumerable<MachineRequest> PendingRequests { get; }
        RocDelegate<MachineAlarm> MachineAlarmDelegate { get; set; }
        RocDelegate<MachineRequest> MachineRequestDelegate { get; set; }
        RocDelegate<int> ClearErrorDelegate { get; set; }
        RocDelegate<int> ClearRequestDelegate { get; set; }
        void GetAlarmDetails(int index, out AlarmDetails[] details);
        void ResponseToError(AlarmResponse response);
        void ResponseToRequest(RequestResponse response);
    }

    /// <summary>The machine's pending alarms and requests; an answer clears the one it answers.</summary>
    public class StateManager : IStateManager
    {
        private readonly List<MachineAlarm> _alarms = new List<MachineAlarm>();
        private readonly List<MachineRequest> _requests = new List<MachineRequest>();
        private readonly Dictionary<int, AlarmDetails[]> _details = new Dictionary<int, AlarmDetails[]>();
        private int _lastIndex;

        public StateManager()
        {
            MachineAlarmDelegate = new RocDelegate<MachineAlarm>();
            MachineRequestDelegate = new RocDelegate<MachineRequest>();
            ClearErrorDelegate = new RocDelegate<int>();
            ClearRequestDelegate = new RocDelegate<int>();
            AlarmResponses = new List<AlarmResponse>();
            RequestResponses = new List<RequestResponse>();
        }

        public IEnumerable<MachineAlarm> PendingAlarms { get { return _alarms.ToArray(); } }
        public IEnumerable<MachineRequest> PendingRequests { get { return _requests.ToArray(); } }
        public RocDelegate<MachineAlarm> MachineAlarmDelegate { get; set; }
        public RocDelegate<MachineRequest> MachineRequestDelegate { get; set; }
        public RocDelegate<int> ClearErrorDelegate { get; set; }
        public RocDelegate<int> ClearRequestDelegate { get; set; }

        /// <summary>The answers the machine received, in order.</summary>
        public List<AlarmResponse> AlarmResponses { get; private set; }
        public List<RequestResponse> RequestResponses { get; private set; }

        /// <summary>Machine side: raises an alarm, with its details if any; returns its index.</summary>
        public int RaiseAlarm(MachineAlarm alarm, params AlarmDetails[] details)
        {
            alarm.Index = ++_lastIndex;
            alarm.MoreDetailsAvailable = details.Length > 0;
            _details[alarm.Index] = details;
            _alarms.Add(alarm);
            MachineAlarmDelegate.Invoke(alarm);
            return alarm.Index;
        }

        /// <summary>Machine side: raises a request; returns its index.</summary>
        public int RaiseRequest(MachineRequest request)
        {
            request.Index = ++_lastIndex;
            _requests.Add(request);
            MachineRequestDelegate.Invoke(request);
            return request.Index;
        }

        public void GetAlarmDetails(int index, out AlarmDetails[] details)
        {
            details = _details[index];
        }

        public void ResponseToError(AlarmResponse response)
        {
            AlarmResponses.Add(response);
            if (_alarms.RemoveAll(x => x.Index == response.Index) > 0)
                ClearErrorDelegate.Invoke(response.Index);
        }

        public void ResponseToRequest(RequestResponse response)
        {
            RequestResponses.Add(response);
            if (_requests.RemoveAll(x => x.Index == response.Index) > 0)
                ClearRequestDelegate.Invoke(response.Index);
        }
    }
}
