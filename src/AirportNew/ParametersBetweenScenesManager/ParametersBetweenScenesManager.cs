/*
 * Carries an AContainerOfParams between scenes by binary-serializing it into an in-memory stream
 * held by this manager. SerializeInMemory must run before DeSerializeFromMemory, which returns
 * null until then and after ClearMemory. Each serialize call starts a new stream that replaces the
 * previous one, and each deserialize builds a new object from the stored bytes.
 */
using AirportNew.ContainersOfSendParametersBetweenScenes;

using System;
using System.IO;


using UnityEngine;

using Formatter = System.Runtime.Serialization.IFormatter;

namespace AirportNew.ParametersBetweenScenesManager
{
    public class ParametersBetweenScenesManager : IParametersBetweenScenesManager
    {
        private MemoryStream _memoryStream;

        public AContainerOfParams DeSerializeFromMemory()
        {
            if (_memoryStream == null)
                return null;
            Formatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Serializing leaves the stream position at the end, so it is rewound; without this
            // Deserialize would find no data to read.
            _memoryStream.Seek(0, SeekOrigin.Begin);
            AContainerOfParams paramsBetweenScenes = (AContainerOfParams)formatter.Deserialize(_memoryStream);
            return paramsBetweenScenes;
        }

        public void SerializeInMemory(AContainerOfParams paramsBetweenScenes)
        {
            try
            {
                _memoryStream = new MemoryStream();
                Formatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(_memoryStream, paramsBetweenScenes);
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the new stream stays assigned.
                Debug.LogError(ex);
            }
        }

        public void ClearMemory()
        {
            if (_memoryStream == null)
                return;
            _memoryStream.Close();
            _memoryStream = null;
        }
    }
}
