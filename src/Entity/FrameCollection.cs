/*
 * Keeps the current user's frame library as one lazily created shared list. ReadFromFile fills it
 * from a JSON file in the user data folder, or seeds it from the initial extents when that file is
 * missing, and Save writes the whole list back there.
 */
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;

using DormeLix.Presenter.App;

namespace DormeLix.Presenter.Entity
{
    /// <summary>
    /// 当前用户的图框库
    /// </summary>
    public class FrameCollection : List<Frame>
    {
        public const string CNS_FramesFileName = "Frames.json";

        private static FrameCollection _instance;

        public static FrameCollection Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FrameCollection();
                }
                return _instance;
            }
        }

        private static string FileName { get { return Path.Combine(UserHelper.UserDataPath, CNS_FramesFileName); } }

        /// <summary>
        /// After this, the next Instance access builds a new empty collection, which stays empty
        /// until ReadFromFile is called on it.
        /// </summary>
        public void KillInstance()
        {
            _instance = null;
        }

        public void ReadFromFile()
        {
            // Clearing first makes a reload replace the contents instead of appending to them.
            Clear();
            var fileName = FileName;
            if (File.Exists(fileName))
            {
                AddRange(JsonConvert.DeserializeObject<List<Frame>>(File.ReadAllText(fileName)));
                return;
            }

            foreach (var extents in Frame.FrameQuerier.InitialExtents)
            {
                foreach (var extent in extents.Value)
                {
                    Add(new Frame(extents.Key, extent));
                }
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(UserHelper.UserDataPath);
            File.WriteAllText(FileName, JsonConvert.SerializeObject(this));
        }
    }
}
