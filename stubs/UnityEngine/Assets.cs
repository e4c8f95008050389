// Stand-in for Unity's asset types (AsyncOperation, AssetBundle and its requests, AudioClip, AudioMixer).
// It is not Unity: a bundle here is a zip archive whose entries load as text assets, and every load
// finishes at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; } = true;

        public float progress => isDone ? 1f : 0f;

        public bool allowSceneActivation { get; set; } = true;
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        ZipArchive m_Archive;

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return LoadFromMemoryAsync(File.ReadAllBytes(path));
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
        {
            return new AssetBundleCreateRequest { assetBundle = new AssetBundle { m_Archive = new ZipArchive(new MemoryStream(binary)) } };
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return LoadAssetAsync(name, typeof(TextAsset));
        }

        /// <summary>Loads the entry of that name; asset is null when there is none or the bundle is unloaded.</summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            ZipArchiveEntry entry = m_Archive?.GetEntry(name);
            if (entry == null || !type.IsAssignableFrom(typeof(TextAsset)))
            {
                return new AssetBundleRequest();
            }
            using (Stream stream = entry.Open())
            using (MemoryStream bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                return new AssetBundleRequest { asset = new TextAsset(bytes.ToArray()) { name = name } };
            }
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Archive?.Dispose();
            m_Archive = null;
        }
    }

    public class AudioClip : Object
    {
        int m_Samples;
        int m_Frequency;

        /// <summary>Length in seconds.</summary>
        public float length => (float)m_Samples / m_Frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Samples = lengthSamples, m_Frequency = frequency };
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        internal string m_Path;
    }

    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> m_Groups = new List<AudioMixerGroup>();

        /// <summary>A mixer with the given group paths, such as "Master" and "Master/Music".</summary>
        public AudioMixer(params string[] groupPaths)
        {
            foreach (string path in groupPaths)
            {
                m_Groups.Add(new AudioMixerGroup { name = Path.GetFileName(path), m_Path = path });
            }
        }

        /// <summary>The groups whose path holds subPath as whole names, with the groups beneath them.</summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return m_Groups.FindAll(group => ("/" + group.m_Path + "/").Contains("/" + subPath + "/")).ToArray();
        }
    }
}
