// Stand-in for the outside machine middleware, which can't be had (see README.md): it plays the
// machine's parameter tree in memory. Only what SelmeVel calls, plus the machine-side calls
// (Add, SetValue) with which a host or a test plays the machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GarviBexMiddleware.GarviBex
{
    public class TreeParameter
    {
        public string Name { get; internal set; }
        /// <summary>The full dotted path.</summary>
        public string Path { get; internal set; }
        public bool HasChildren { get; internal set; }
    }

    public class ParameterValue
    {
        public bool Present { get; internal set; }
        public string Value { get; internal set; }
    }

    public class ParameterInfo
    {
        public string Path { get; internal set; }
        public string ShortDescription { get; internal set; }
        public string LongDescription { get; internal set; }
        public ParameterValue Value { get; internal set; }
    }

    public interface IParameterManager
    {
        /// <summary>The children of path; "" gives the roots.</summary>
        void GetTreeParameters(string path, out TreeParameter[] parameters);
        void SaveAllToDisk();
    }

    /// <summary>The machine's parameters, by dotted path; SaveAllToDisk writes them to the file named at creation.</summary>
    public class ParameterManager : IParameterManager
    {
        private readonly string _file;
        private readonly List<ParameterInfo> _parameters = new List<ParameterInfo>();

        public ParameterManager(string file)
        {
            _file = file;
        }

        internal event EventHandler<string> Changed;

        /// <summary>Machine side: adds a parameter; the parts of its path before it become its parents.</summary>
        public void Add(string path, string value, string shortDescription, string longDescription)
        {
            _parameters.Add(new ParameterInfo()
            {
                Path = path,
                ShortDescription = shortDescription,
                LongDescription = longDescription,
                Value = new ParameterValue() { Present = true, Value = value },
            });
        }

        /// <summary>Machine side: the parameter changes; its watchers are told.</summary>
        public void SetValue(string path, string value)
        {
            Store(path, value);
            if (Changed != null) Changed(this, path);
        }

        public void GetTreeParameters(string path, out TreeParameter[] parameters)
        {
            string prefix = path.Length == 0 ? "" : path + ".";
            parameters = _parameters
                .Where(x => x.Path.StartsWith(prefix))
                .GroupBy(x => x.Path.Substring(prefix.Length).Split('.')[0])
                .Select(g => new TreeParameter()
                {
                    Name = g.Key,
                    Path = prefix + g.Key,
                    HasChildren = g.Any(x => x.Path.Length > (prefix + g.Key).Length),
                })
                .ToArray();
        }

        public void SaveAllToDisk()
        {
            File.WriteAllLines(_file, _parameters.Select(x => x.Path + "=" + x.Value.Value));
        }

        internal ParameterInfo Get(string path)
        {
            ParameterInfo found = _parameters.FirstOrDefault(x => x.Path == path);
            return found ?? new ParameterInfo()
            {
                Path = path,
                ShortDescription = "",
                LongDescription = "",
                Value = new ParameterValue() { Present = false, Value = "" },
            };
        }

        internal ParameterInfo Store(string path, string value)
        {
            ParameterInfo parameter = _parameters.First(x => x.Path == path);
            parameter.Value = new ParameterValue() { Present = true, Value = value };
            return parameter;
        }
    }

    /// <summary>Follows one parameter: its last value, and ValueChanged when the machine changes it.</summary>
    public class ParameterWatcher : IDisposable
    {
        public class ValueChangedEventArgs : EventArgs
        {
            public ValueChangedEventArgs(ParameterInfo newValue)
            {
                NewValue = newValue;
            }

            public ParameterInfo NewValue { get; private set; }
        }

        private readonly ParameterManager _manager;
        private readonly string _path;

        public ParameterWatcher(IParameterManager manager, string path)
        {
            _manager = (ParameterManager)manager;
            _path = path;
            LastValue = _manager.Get(path);
            _manager.Changed += Manager_Changed;
        }

        public ParameterInfo LastValue { get; private set; }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>Stores the text as the parameter's value and returns the stored value.</summary>
        public ParameterInfo SaveValue(string text)
        {
            LastValue = _manager.Store(_path, text);
            return LastValue;
        }

        private void Manager_Changed(object sender, string path)
        {
            if (path != _path) return;
            LastValue = _manager.Get(path);
            if (ValueChanged != null) ValueChanged(this, new ValueChangedEventArgs(LastValue));
        }

        public void Dispose()
        {
            _manager.Changed -= Manager_Changed;
        }
    }
}
