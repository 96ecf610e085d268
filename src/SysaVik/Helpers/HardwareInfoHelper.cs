/*
 * Reads one hardware record from WMI by querying a class name, which defaults to the processor
 * class, and returns selected properties as text. Constructors either run the query at once or
 * defer it. Both public getters load the record on first use if none is held. The record sits in a
 * single field that later calls reuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace SysaVik.Helpers
{
    public class HardwareInfoHelper
    {
        private ManagementObject _ManagementObject;
        private string _SearchKey = "Win32_Processor";

        #region Constructors
        public HardwareInfoHelper()
        {
            LoadKeyProperties();
        }
        public HardwareInfoHelper(string key)
        {
            _SearchKey = key;
            LoadKeyProperties();
        }
        /// <summary>
        /// Passing false defers the WMI query until a getter needs it.
        /// </summary>
        public HardwareInfoHelper(bool loadProperties)
        {
            if (loadProperties)
            {
                LoadKeyProperties();
            }
        }
        public HardwareInfoHelper(string key, bool loadProperties)
        {
            _SearchKey = key;
            if (loadProperties)
            {
                LoadKeyProperties();
            }
        }
        #endregion

        private ManagementObjectSearcher GetSearcher(string key)
        {
            return new ManagementObjectSearcher
            (
                 string.Format("select * from {0}", key)
            );
        }

        private void LoadKeyProperties(string key = "")
        {
            ManagementObjectSearcher searcher = GetSearcher(_SearchKey);
            // If the query returns several objects, such as one per processor socket, only the
            // last one enumerated is kept.
            foreach (ManagementObject queryObj in searcher.Get())
            {
                _ManagementObject = queryObj;
            }
        }

        public string GetPropertiesLoaded()
        {
            if (_ManagementObject == null)
            {
                LoadKeyProperties();
            }
            var keys = new List<string>() { "Caption", "Description", "DeviceID", "Manufacturer", "ProcessorId", "Name", "NumberOfCores", "NumberOfLogicalProcessors", "SocketDesignation", "SystemName", "Version" };
            // Keeps only the properties named in the list, each formatted as Name -> Value, and
            // skips any name the object lacks.
            var r = (from PropertyData pd in _ManagementObject.Properties where keys.Contains(pd.Name) select string.Format("{0} -> {1}", pd.Name, pd.Value)).ToArray();
            return string.Join("\r\n", r);
        }
        public string GetCurrentProcessorID()
        {
            string ret = string.Empty;
            try
            {
                // ProcessorId is read only for the processor class; for any other key the result
                // stays empty.
                if (!string.IsNullOrEmpty(_SearchKey) && _SearchKey == "Win32_Processor")
                {
                    if (_ManagementObject == null)
                    {
                        LoadKeyProperties();
                    }
                    // Any exception, including a WMI failure, leaves the result as an empty string
                    // instead of propagating.
                    if (_ManagementObject.Properties["ProcessorId"] != null && _ManagementObject.Properties["ProcessorId"].Value != null)
                    {
                        ret = _ManagementObject.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
    }
}
