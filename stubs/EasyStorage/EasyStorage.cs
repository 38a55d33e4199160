// Replacement for EasyStorage (the XNA save-device library), which cannot be had here.
// It saves for real: each container is a folder under the user's local application data
// folder (SavedGames/<container>/<file>). There is no device chooser on this platform:
// PromptForDevice selects the disk on the component's next Update.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language
    {
        English,
        French,
        Italian,
        German,
        Spanish,
        Japanese
    }

    public static class EasyStorageSettings
    {
        public static Language[] SupportedLanguages { get; private set; }

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }

    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface ISaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Save(string containerName, string fileName, Action<Stream> saveAction);
        void Load(string containerName, string fileName, Action<Stream> loadAction);
    }

    public abstract class SaveDevice : GameComponent, ISaveDevice
    {
        protected SaveDevice() : base(null)
        {
        }

        public abstract bool IsReady { get; }

        public static string RootDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SavedGames"); }
        }

        static string FilePath(string containerName, string fileName)
        {
            return Path.Combine(RootDirectory, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(FilePath(containerName, fileName));
        }

        public void Save(string containerName, string fileName, Action<Stream> saveAction)
        {
            string path = FilePath(containerName, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                saveAction(stream);
            }
        }

        public void Load(string containerName, string fileName, Action<Stream> loadAction)
        {
            using (FileStream stream = File.OpenRead(FilePath(containerName, fileName)))
            {
                loadAction(stream);
            }
        }
    }

    public class SharedSaveDevice : SaveDevice
    {
        bool promptPending;
        bool selected;

        public event EventHandler DeviceSelected;
        /// <summary>
        /// DeviceSelectorCanceled and DeviceDisconnected are never raised in this stub, unlike
        /// EasyStorage, which raises them when the player cancels the selector or the storage
        /// device is removed.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        /// <summary>
        /// Here IsReady only reports that a selection happened, unlike EasyStorage, which also
        /// requires the chosen storage device to still be connected.
        /// </summary>
        public override bool IsReady
        {
            get { return selected; }
        }

        public void PromptForDevice()
        {
            if (!selected)
            {
                promptPending = true;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (promptPending)
            {
                promptPending = false;
                selected = true;
                if (DeviceSelected != null)
                {
                    DeviceSelected(this, EventArgs.Empty);
                }
            }
        }
    }
}
