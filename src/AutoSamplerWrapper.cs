/*
 * Wraps an autosampler's COM UI object so the host can ask whether it has a tray dialog and can
 * show that dialog to edit vial selections. The constructor reads the device configuration and
 * creates the COM object from its UI ProgID only for injector devices, then tries to cast it to
 * the typed IAutoSamplerInfoInterface2. Each call uses that typed interface when the cast worked
 * and otherwise falls back to late-bound dynamic calls on the raw object. Failures inside the
 * public members are caught and appended to ErrorMessage, which callers read after their calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using ThermoFisher.Foundation.Configuration;

namespace ThermoFisher.Xcalibur.ExternalAutoSamplerHost32
{
    [ExcludeFromCodeCoverage]
    internal class AutoSamplerWrapper
    {
        private const string VisualizeListMethodName = "VisualizeList";
        /// <summary>
        /// Null when the COM object was never created or does not implement
        /// IAutoSamplerInfoInterface2; the dynamic path on _autoSamplerComObj is used in the second
        /// case.
        /// </summary>
        private readonly IAutoSamplerInfoInterface2 _autoSamplerInfoInterface;
        private readonly Type _autoSamplerComType;
        private readonly object _autoSamplerComObj;
        private string _errorMessage;

        /// <summary>
        /// Chains to the private constructor first so _errorMessage starts empty before any failure
        /// is appended. ProgID resolution is told to throw on error, so an unknown ProgID lands in
        /// the catch with the fields left null.
        /// </summary>
        public AutoSamplerWrapper(string deviceName) : this()
        {
            try
            {
                var deviceConfigInfo = new DeviceConfigInfo(deviceName);
                if (deviceConfigInfo.DeviceType == DeviceType.Injector)
                {
                    _autoSamplerComType = Type.GetTypeFromProgID(deviceConfigInfo.UIProgId, true);
                    _autoSamplerComObj = Activator.CreateInstance(_autoSamplerComType);
                    _autoSamplerInfoInterface = _autoSamplerComObj as IAutoSamplerInfoInterface2;
                }
                else
                {
                    ErrorMessage = "This is not an AutoSampler " + deviceName;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
            }
        }

        private AutoSamplerWrapper()
        {
            _errorMessage = string.Empty;
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            private set
            {
                // Appends instead of replacing, so each failure adds its own line; for example,
                // failures 'A' then 'B' read 'A' newline 'B' newline.
                _errorMessage = _errorMessage + value + Environment.NewLine;
            }
        }

        public bool HasTrayDialog
        {
            get
            {
                try
                {
                    if (_autoSamplerInfoInterface != null)
                    {
                        // The COM method returns 0 to mean the dialog exists; any other value, a
                        // missing object or a caught exception yields false.
                        return (_autoSamplerInfoInterface.HasTrayDialog() == 0);
                    }
                    else if (_autoSamplerComObj != null)
                    {
                        return (((dynamic)_autoSamplerComObj).HasTrayDialog() == 0);
                    }
                    else 
                    {
                        NotAbleToAccessAutoSampler();
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                }
                return false;
            }
        }

        /// <summary>
        /// Launches the tray dialog
        /// </summary>
        public bool VisualizeList(IntPtr handle, ref string[] vialPositions, ref int[] vialTypes, ref string trayName)
        {
            bool succeeded = false;
            try
            {
                string localTrayName = string.IsNullOrWhiteSpace(trayName) ? string.Empty : trayName;
                string[] localPositions = vialPositions;

                // For some reason, the length of these parameters must match when called by the COM object. If they don't they are immediately set to 0 - so just call it with them matching
                int[] localTypes = vialTypes;
                // Trimming happens only when both arrays are non-empty and their lengths differ;
                // for example, 5 positions and 3 types become the first 3 of each. If either array
                // is empty, both pass through unchanged.
                if ((vialPositions.Length > 0) && (vialTypes.Length > 0) && (vialPositions.Length != vialTypes.Length))
                { 
                    int length = Math.Min(vialPositions.Length, vialTypes.Length);
                    localTypes = new int[length];
                    localPositions = new string[length];
                    for (int position = 0; position < length; position++)
                    {
                        localPositions[position] = vialPositions[position];
                        localTypes[position] = vialTypes[position];
                    }
                }
                uint result = 1; // Default was not OK;

                if (_autoSamplerInfoInterface != null)
                {
                    result = _autoSamplerInfoInterface.VisualizeList(handle, 0, ref localPositions, ref localTypes, ref localTrayName);
                }
                else if (_autoSamplerComObj != null)
                {
                    // A late-bound call must match the declared parameter mode, so reflection
                    // decides whether the vial arrays go as ref or as out.
                    if (VisualizeListVialPosAndTypeAreRefParameters(_autoSamplerComType))
                    {
                        result = ((dynamic)_autoSamplerComObj).VisualizeList(handle, 0, ref localPositions, ref localTypes, ref localTrayName);
                    }
                    else
                    {
                        result = ((dynamic)_autoSamplerComObj).VisualizeList(handle, 0, out localPositions, out localTypes, ref localTrayName);
                    }
                }
                else
                {
                    NotAbleToAccessAutoSampler();
                }
                if (result == 0) // OK
                {
                    // Results are copied into new arrays of the shorter returned length, so the
                    // caller's arrays and tray name are replaced only when the dialog returned 0.
                    int length = Math.Min(localPositions.Length, localTypes.Length);
                    vialPositions = new string[length];
                    vialTypes = new int[length];
                    // A null or whitespace-only tray name comes back as an empty string.
                    trayName = string.IsNullOrWhiteSpace(localTrayName) ? string.Empty : localTrayName;
                    for (int position = 0; position < length; position++)
                    {
                        vialPositions[position] = localPositions[position];
                        vialTypes[position] = localTypes[position];
                    }
                    succeeded = true;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            // Success means this call's dialog returned 0 and its results were copied back.
            return succeeded;
        }

        /// <summary>
        /// Inspects the third and fourth parameters (indexes 2 and 3) of the COM type's
        /// VisualizeList and returns true only when both are by-reference and not marked out.
        /// </summary>
        private static bool VisualizeListVialPosAndTypeAreRefParameters(Type autoSamplerComType)
        {
            var parameterInfos = autoSamplerComType.GetMethod(VisualizeListMethodName).GetParameters();
            bool vialpos = !parameterInfos[2].IsOut && parameterInfos[2].ParameterType.IsByRef; // Make sure its passed as ref
            bool vialtype = !parameterInfos[3].IsOut && parameterInfos[3].ParameterType.IsByRef; // Make sure its passed as ref
            return (vialpos && vialtype);
        }

        /// <summary>
        /// Records that neither the typed interface nor the raw object could be used, noting
        /// whether the object was created and whether its type reports being a COM object.
        /// </summary>
        private void NotAbleToAccessAutoSampler()
        {
            string isCOMObjectState = _autoSamplerComType.IsCOMObject ? "IsCOMObject is TRUE" : "IsCOMObject is FALSE";
            string creationState = _autoSamplerComObj != null ? "instantiated AS COM object" : "failed to create AS COM object";
            ErrorMessage = string.Format("Not able to cast the IUnknown interface, {0}, {1}", creationState, isCOMObjectState);
        }
    }
}
