/*
 * Holds the dependency properties the presentation layer binds to. They cover the language titles
 * and current language strings, wavelet families with their filters, the selected filter and its
 * functions, and the original, transformed and reconstructed signals. Nothing in the class assigns
 * them; it stores values and raises WPF change notifications when they are replaced through the
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using WTutor1D.ApplicationLogic;
using System.Windows.Ink;

namespace WTutor1D.PresentationLayer
{
    public class Bindings : DependencyObject
    {
        /// <summary>
        /// The default HashSet is a single instance shared by every Bindings object until a new set
        /// is assigned. Adding to it in place raises no change notification.
        /// </summary>
        public static readonly DependencyProperty LanguageTitlesProperty = DependencyProperty.Register(
            "LanguageTitles",
            typeof(HashSet<String>),
            typeof(Bindings),
            new PropertyMetadata(new HashSet<String>())
        );
        /// <summary>
        /// Reads and writes go through GetValue and SetValue, so bound targets update only when a
        /// new set is assigned.
        /// </summary>
        public HashSet<String> LanguageTitles
        {
            get { return (HashSet<String>)GetValue(LanguageTitlesProperty); }
            set { SetValue(LanguageTitlesProperty, value); }
        }

        /// <summary>
        /// No default is given, so CurrentLanguage is null until it is assigned.
        /// </summary>
        public static readonly DependencyProperty CurrentLanguageProperty = DependencyProperty.Register(
            "CurrentLanguage",
            typeof(Dictionary<String, String>),
            typeof(Bindings),
            new PropertyMetadata()
        );
        public Dictionary<String, String> CurrentLanguage
        {
            get { return (Dictionary<String, String>)GetValue(CurrentLanguageProperty); }
            set { SetValue(CurrentLanguageProperty, value); }
        }

        /// <summary>
        /// Maps each family name to its set of filter names. The empty default dictionary is shared
        /// across instances, like the language titles default.
        /// </summary>
        public static readonly DependencyProperty FamiliesWithFiltersProperty = DependencyProperty.Register(
            "FamiliesWithFilters",
            typeof(Dictionary<String,HashSet<String>>),
            typeof(Bindings),
            new PropertyMetadata(new Dictionary<string, HashSet<string>>())
        );
        public Dictionary<String, HashSet<String>> FamiliesWithFilters
        {
            get { return (Dictionary<String, HashSet<String>>)GetValue(FamiliesWithFiltersProperty); }
            set { SetValue(FamiliesWithFiltersProperty, value); }
        }

        // The selected wavelet
        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register(
            "Filter",
            typeof(WaveletFilter),
            typeof(Bindings),
            new PropertyMetadata()
        );
        public WaveletFilter Filter
        {
            get { return (WaveletFilter)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        /// <summary>
        /// Defaults to null until a filter's functions are assigned.
        /// </summary>
        public static readonly DependencyProperty FunctionsProperty = DependencyProperty.Register(
            "Functions",
            typeof(WaveletFunctions),
            typeof(Bindings),
            new PropertyMetadata()
        );
        public WaveletFunctions Functions
        {
            get { return (WaveletFunctions)GetValue(FunctionsProperty); }
            set { SetValue(FunctionsProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty list, so bound charts start with no points rather than a null
        /// source.
        /// </summary>
        public static readonly DependencyProperty OrigSignalProperty = DependencyProperty.Register(
            "OrigSignal",
            typeof(IEnumerable<double>),
            typeof(Bindings),
            new PropertyMetadata(new List<double>())
        );
        public IEnumerable<double> OrigSignal
        {
            get { return (IEnumerable<double>)GetValue(OrigSignalProperty); }
            set { SetValue(OrigSignalProperty, value); }
        }

        /// <summary>
        /// Defaults to null; PointSignalConverter and PointTypeConverter pass null through
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty TransSignalProperty = DependencyProperty.Register(
            "TransSignal",
            typeof(IEnumerable<StateSample>),
            typeof(Bindings),
            new PropertyMetadata()
        );
        public IEnumerable<StateSample> TransSignal
        {
            get { return (IEnumerable<StateSample>)GetValue(TransSignalProperty); }
            set { SetValue(TransSignalProperty, value); }
        }

        /// <summary>
        /// Defaults to null until a reconstruction is assigned.
        /// </summary>
        public static readonly DependencyProperty ReconSignalProperty = DependencyProperty.Register(
            "ReconSignal",
            typeof(IEnumerable<double>),
            typeof(Bindings),
            new PropertyMetadata()
        );
        public IEnumerable<double> ReconSignal
        {
            get { return (IEnumerable<double>)GetValue(ReconSignalProperty); }
            set { SetValue(ReconSignalProperty, value); }
        }
    }
}
