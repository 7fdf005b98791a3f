namespace WTutor1D.DataLayer.Accessors
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;

    using WTutor1D.DataLayer.Helpers;

    /// <summary>
    /// Allows to read signals.
    /// </summary>
    public class SignalAccessor
    {
        /// <summary>
        /// Default signal.
        /// </summary>
        private double[] _defaultStartSignal;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalAccessor" /> class.
        /// </summary>
        /// <exception cref="System.ArgumentException">Failed to load default start signal.</exception>
        public SignalAccessor()
        {
            this._defaultStartSignal = this.LoadDefaultStartSignal();
            if (this._defaultStartSignal == null)
            {
                throw new ArgumentException($"Failed to load default start signal.");
            }
        }

        /// <summary>
        /// Loads predefined signals from signal folder.
        /// </summary>
        /// <returns>List of pairs in format Name -> Signal.</returns>
        public IEnumerable<Tuple<string, double[]>> LoadPredefinedSignals()
        {
            var signals = new List<Tuple<string, double[]>>();

            foreach (var path in FileHelper.GetFileNames(InitialValues.SignalFolder, "*.*"))
            {
                try
                {
                    var match = Regex.Matches(
                        Path.GetFileNameWithoutExtension(path),
                        "^(?<name>([\\S-[_]]+_)+)(?<length>\\d+)$");
                    if (match.Count == 0)
                    {
                        continue;
                    }

                    var signal = this.ParseSignal(FileHelper.ReadAllText(path));
                    if (signal == null)
                    {
                        continue;
                    }

                    int signalLength;
                    if (!int.TryParse(match[0].Groups["length"].Value, out signalLength))
                    {
                        continue;
                    }

                    if (signal.Length != signalLength)
                    {
                        continue;
                    }

                    var name = match[0].Groups["name"].Value.Replace('_', ' ').Trim();
                    signals.Add(Tuple.Create(name, signal));
                }
                catch (ArgumentException)
                {
                }
                catch (RegexMatchTimeoutException)
                {
                }
            }

            return signals;
        }

        /// <summary>
        /// Returns start signal.
        /// </summary>
        /// <returns>Start signal.</returns>
        public double[] GetStartSignal()
        {
            return this.ParseSignal(FileHelper.ReadAllText(InitialValues.StartSignalPath));
        }

        /// <summary>
        /// Returns default start signal.
        /// </summary>
        /// <returns>Default start signal.</returns>
        public double[] GetDefaultStartSignal()
        {
            return this._defaultStartSignal;
        }

        /// <summary>
        /// Loads default start signal.
        /// </summary>
        /// <returns>'Default' start signal.</returns>
        private double[] LoadDefaultStartSignal()
        {
            return this.ParseSignal(InitialValues.DefaultStartSignalContent);
        }

        /// <summary>
        /// Returns signal from path.
        /// </summary>
        /// <param name="path">Path to signal.</param>
        /// <returns>Signal.</returns>
        public double[] GetSignal(string path)
        {
            return this.ParseSignal(FileHelper.ReadAllText(path));
        }

        /// <summary>
        /// Saves a signal.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <param name="path">Path where the signal should be saved.</param>
        /// <returns>True if the signal was successfully saved. Otherwise false.</returns>
        public bool SaveSignal(double[] signal, string path)
        {
            return FileHelper.WriteAllText(path, string.Concat(signal.Select(d => d.ToString(CultureInfo.InvariantCulture) + Environment.NewLine)));
        }

        /// <summary>
        /// Parses a signal.
        /// </summary>
        /// <param name="signalFileContent">The signal file content.</param>
        /// <returns>Array of values in a signal.</returns>
        protected virtual double[] ParseSignal(string signalFileContent)
        {
            if (signalFileContent == null)
            {
                return null;
            }

            try
            {
                return signalFileContent.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(str => double.Parse(str, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
