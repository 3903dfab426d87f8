/*
 * Holds a patch's asset manifest: a patch version, archives with the file paths each contains, and
 * per-file MD5 and size records keyed by path. LoadAssetVersionText fills an instance from XML,
 * and SaveToFile writes the same /xml/patch and /xml/files layout back, so the two round-trip.
 * Static helpers build those records by hashing files on disk, diff two record dictionaries, map
 * plain extensions to their paired stored extensions, and read or write a small update document
 * holding a version and an enabled flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;
using System.Security.Cryptography;

public class AssetVersionInfo
{
	/// <summary>
	/// Per-file record; GetFileInfo stores FileMd5 as Base64 text, and the Source fields are only
	/// filled from sourceMd5 and sourceSize attributes when loading.
	/// </summary>
	public class FileInfo
	{
		public FileInfo()
		{
		}

		public string FilePath { get; set; }
		public string FileMd5 { get; set; }
		public int FileSize { get; set; }
		public string FileSourceMd5{ get; set; }
		public int FileSourceSize{ get; set; }
	}

	/// <summary>
	/// One archive entry: its own file record plus the paths of the files it contains.
	/// </summary>
	public class ArchiveInfo
	{
		public ArchiveInfo()
		{
			ArchiveFileInfo = new FileInfo();
			IncludedFilePathList = new List<string>();
		}

		public FileInfo ArchiveFileInfo {
			get;
			set;
		}

		public List<string> IncludedFilePathList {
			get;
			set;
		}

		public bool Update {
			get;
			set;
		}

		public bool Voice {
			get;
			set;
		}
	}

	public class PatchInfo
	{
		public PatchInfo()
		{
			ArchiveList = new List<ArchiveInfo>();
		}

		public int Version {
			get;
			set;
		}

		public List<ArchiveInfo> ArchiveList {
			get;
			set;
		}
	}

	/// <summary>
	/// Starts with version 0 and no entries; LoadAssetVersionText adds to these without clearing,
	/// so a second load on the same instance appends to the first.
	/// </summary>
	public AssetVersionInfo()
	{
		Patch = new PatchInfo();
		FileDictionary = new Dictionary<string, FileInfo>();
	}

	public const string AssetbundleExtension = ".qu"; // Unity3d

	/// <summary>
	/// Flat table of pairs: pair i sits at i*2 (plain extension) and i*2+1 (stored extension), so
	/// ".xml" at index 2 pairs with ".qx" at index 3.
	/// </summary>
	public static string[] FileExtensionMaps = {
			".txt", ".qt", // Text file
			".xml", ".qx", // XML file
			".json", ".qj", // Json file
			".prop", ".qp", // Text properties file
			".unity3d", AssetbundleExtension, // Unity file
			".jpg", ".qg", // Jpg file
			".mp3", ".qm", // Mp3 file
			".png", ".qn" // PNG file
	};

	/// <summary>
	/// Set only in the constructor; callers change its contents, not the reference.
	/// </summary>
	public PatchInfo Patch {
		get;
		private set;
	}

	public Dictionary<string, FileInfo> FileDictionary {
		get;
		private set;
	}

	public static bool IsEncryptedFileExtension(string extension)
	{
		// Only odd entries are checked, so ".qx" gives true and ".xml" false; the comparison is
		// ordinal and case-sensitive, so ".QX" gives false.
		for (int i = 0; i < FileExtensionMaps.Length/2; ++i)
		{
			string origExtension = FileExtensionMaps[i*2+1];

			if (string.Equals(origExtension, extension))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Maps a plain extension to its pair, e.g. ".png" gives ".qn"; anything not among the even
	/// entries, including an already stored extension, comes back unchanged.
	/// </summary>
	public static string GetEncryptedFileExtension(string extension)
	{
		for (int i = 0; i < FileExtensionMaps.Length/2; ++i)
		{
			string origExtension = FileExtensionMaps[i*2];
			string encExtension = FileExtensionMaps[i*2+1];

			if (string.Equals(origExtension, extension))
			{
				return encExtension;
			}
		}

		return extension;
	}

	public static string GetPlatformPathName()
	{
		return GetPlatformPathName(Application.platform);
	}

	/// <summary>
	/// Editor platforms get the same folder name as Android, and any platform not listed falls
	/// through to "Windows".
	/// </summary>
	public static string GetPlatformPathName(RuntimePlatform platform)
	{
		// Editor
		if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
		{
			return "Android";
		}
		// IPhone4
		else if (platform == RuntimePlatform.IPhonePlayer)
		{
			return "iPhone4";
		}
		// Android
		else if (platform == RuntimePlatform.Android)
		{
			return "Android";
		}
		else
		{
			return "Windows";
		}
	}

	public static string GetUpdateFileName()
	{
		return "update.xml";
	}

	public static string GetVoiceFileNotDownloadedListName()
	{
		return "VoiceFileList.txt";
	}

	public static string GetVoiceDownloadedListName()
	{
		return "VoiceFilesDownloaded.txt";
	}

	/// <summary>
	/// Writes xml, version and enabled elements as UTF-8 without a byte-order mark; disposing the
	/// writer at the end of the using block also closes outputStream.
	/// </summary>
	public static void WriteUpdateInfo(System.IO.Stream outputStream, int version, bool enabled)
	{
		using (XmlTextWriter writer = new XmlTextWriter(outputStream, new System.Text.UTF8Encoding(false)))
		{
			writer.Formatting = Formatting.Indented;

			writer.WriteStartDocument();
			
			writer.WriteStartElement("xml");

			// <version> (content: patch version)
			writer.WriteElementString("version", version.ToString());

			// <enabled> (content: enabled bit (0 / 1))
			writer.WriteElementString("enabled", (enabled ? 1 : 0).ToString());

			writer.WriteEndElement(); // xml
		}
	}

	/// <summary>
	/// Returns false only when the text fails to load as XML; missing or non-numeric nodes still
	/// return true with version 0 and enabled false. Any nonzero integer counts as enabled, so "2"
	/// gives true while "yes" gives false.
	/// </summary>
	public static bool ReadUpdateInfo(string text, out int version, out bool enabled)
	{
		version = 0;
		enabled = false;

		try
		{
			XmlDocument document = new XmlDocument();
			// A null resolver keeps the document from fetching external entities or DTDs while
			// loading.
			document.XmlResolver = null;
			document.LoadXml(text);
			
			XmlNode versionNode = document.SelectSingleNode("/xml/version");
			XmlNode enabledNode = document.SelectSingleNode("/xml/enabled");

			if (versionNode != null)
			{
				int.TryParse(versionNode.InnerText, out version);
			}
			
			if (enabledNode != null)
			{
				int enabledValue = 0;
				
				int.TryParse(enabledNode.InnerText, out enabledValue);
				
				enabled = (enabledValue != 0);
			}
		}
		catch
		{
			return false;
		}
		
		return true;
	}

	public static string GetAssetVersionFilePrefix()
	{
		return "asset_version_";
	}

	/// <summary>
	/// For example, patch 12 gives "asset_version_12.xml".
	/// </summary>
	public static string GetAssetVersionFileName(int patchVersion)
	{
		return GetAssetVersionFilePrefix() + patchVersion + ".xml";
	}

	public static string GetAssetVersionFileName(string patchVersion)
	{
		return GetAssetVersionFilePrefix() + patchVersion + ".xml";
	}

	/// <summary>
	/// Returns false for empty text, a missing /xml/patch or /xml/files node, or any exception; a
	/// missing or unparsable version attribute leaves Patch.Version at 0.
	/// </summary>
	public bool LoadAssetVersionText(string text)
	{
		if (string.IsNullOrEmpty(text))
			return false;
		
		try
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(text);
			
			XmlNode patchNode = document.SelectSingleNode("/xml/patch");
			XmlNode filesNode = document.SelectSingleNode("/xml/files");
			
			if (patchNode == null || filesNode == null)
			{
				return false;
			}
			
			int patchVersion = 0;
			
			XmlAttribute patchVersionAttribute = patchNode.Attributes["version"];
			
			if (patchVersionAttribute != null)
			{
				int.TryParse(patchVersionAttribute.Value, out patchVersion);
			}
			
			Patch.Version = patchVersion;
			
			XmlNodeList archiveList = patchNode.SelectNodes("archive");
			
			if (archiveList != null)
			{
				foreach (XmlNode node in archiveList)
				{
					XmlAttribute archivePathAttribute = node.Attributes["path"];
					XmlAttribute archiveMd5Attribute = node.Attributes["md5"];
					XmlAttribute archiveSizeAttribute = node.Attributes["size"];
					XmlAttribute updateAttribute = node.Attributes["update"];
					XmlAttribute voiceAttribute = node.Attributes["voice"];

					int archiveSize = 0;
					
					// An archive missing a required attribute, or with a size that is not an int,
					// is logged and skipped instead of failing the load; only the first problem
					// found is reported.
					if (archivePathAttribute == null)
					{
						DebugWrapper.LogError("archivePathAttribute is empty : " + node.OuterXml);
					}
					else if (archiveMd5Attribute == null)
					{
						DebugWrapper.LogError("archiveMd5Attribute is empty : " + node.OuterXml);
					}
					else if (archiveSizeAttribute == null || !int.TryParse(archiveSizeAttribute.Value, out archiveSize))
					{
						DebugWrapper.LogError("archiveSizeAttribute is empty : " + node.OuterXml);
					}
					else if (updateAttribute == null)
					{
						DebugWrapper.LogError("updateAttribute is empty : " + node.OuterXml);
					}
					else if (voiceAttribute == null)
					{
						DebugWrapper.LogError("voiceAttribute is empty : " + node.OuterXml);
					}
					else
					{
						ArchiveInfo archiveInfo = new ArchiveInfo();
						archiveInfo.ArchiveFileInfo.FilePath = archivePathAttribute.Value;
						archiveInfo.ArchiveFileInfo.FileMd5 = archiveMd5Attribute.Value;
						archiveInfo.ArchiveFileInfo.FileSize = archiveSize;
						// Lower-cased before comparing, so "True" and "TRUE" give true, while any
						// other text, including "1", gives false.
						archiveInfo.Update = string.Equals(updateAttribute.Value.ToLower(), "true");
						archiveInfo.Voice = string.Equals(voiceAttribute.Value.ToLower(), "true");
						
						XmlNodeList fileList = node.SelectNodes("file");
						
						if (fileList == null)
						{
							continue;
						}
						
						// File children without a path attribute are dropped without a log.
						foreach (XmlNode fileNode in fileList)
						{
							XmlAttribute filePathAttribute = fileNode.Attributes["path"];
							
							if (filePathAttribute != null)
							{
								archiveInfo.IncludedFilePathList.Add(filePathAttribute.Value);
							}
						}
						
						Patch.ArchiveList.Add(archiveInfo);
					}
				}
			}

			// Unlike archives, a file entry needs only a path; md5, size, sourceMd5 and sourceSize
			// are optional and stay null or 0 when absent or unparsable.
			foreach (XmlNode node in filesNode)
			{
				XmlAttribute filePathAttribute = node.Attributes["path"];
				
				if (filePathAttribute == null)
				{
					DebugWrapper.LogError("Path not exist! : " + node.OuterXml);
					continue;
				}
				
				FileInfo fileInfo = new FileInfo();
				fileInfo.FilePath = filePathAttribute.Value;
				
				XmlAttribute fileMd5Attribute = node.Attributes["md5"];
				
				if (fileMd5Attribute != null)
				{
					fileInfo.FileMd5 = fileMd5Attribute.Value;
				}
				
				int fileSize = 0;
				XmlAttribute fileSizeAttribute = node.Attributes["size"];
				
				if (fileSizeAttribute != null && int.TryParse(fileSizeAttribute.Value, out fileSize))
				{
					fileInfo.FileSize = fileSize;
				}
				
				XmlAttribute fileSourceMd5Attribute = node.Attributes["sourceMd5"];
				
				if (fileSourceMd5Attribute != null)
				{
					fileInfo.FileSourceMd5 = fileSourceMd5Attribute.Value;
				}
				
				int fileSourceSize = 0;
				XmlAttribute fileSourceSizeAttribute = node.Attributes["sourceSize"];
				
				if (fileSourceSizeAttribute != null && int.TryParse(fileSourceSizeAttribute.Value, out fileSourceSize))
				{
					fileInfo.FileSourceSize = fileSourceSize;
				}
				
				// Add throws on a repeated path; the catch below then returns false, but archives
				// and files added before it stay in this instance.
				FileDictionary.Add(fileInfo.FilePath, fileInfo);
			}
			
			return true;
		}
		catch (Exception exp)
		{
			DebugWrapper.LogWarning("Load asset version failed : " + exp);

			return false;
		}
	}

	/// <summary>
	/// Writes the layout LoadAssetVersionText reads, plus a count attribute on files that the
	/// loader ignores; file elements follow the dictionary's enumeration order.
	/// </summary>
	public void SaveToFile(System.IO.Stream outputStream)
	{
		using (XmlTextWriter writer = new XmlTextWriter(outputStream, new System.Text.UTF8Encoding(false)))
		{
			writer.Formatting = Formatting.Indented;
		
			writer.WriteStartDocument();

			writer.WriteStartElement("xml");

			// Save Patch
			writer.WriteStartElement("patch");

			writer.WriteAttributeString("version", Patch.Version.ToString());

			foreach (AssetVersionInfo.ArchiveInfo archiveInfo in Patch.ArchiveList)
			{
				writer.WriteStartElement("archive");
				writer.WriteAttributeString("path", archiveInfo.ArchiveFileInfo.FilePath);
				writer.WriteAttributeString("md5", archiveInfo.ArchiveFileInfo.FileMd5);
				writer.WriteAttributeString("size", archiveInfo.ArchiveFileInfo.FileSize.ToString());
				
				writer.WriteAttributeString("update", archiveInfo.Update ? "true" : "false");
				writer.WriteAttributeString("voice", archiveInfo.Voice ? "true" : "false");
				
				foreach (string filePath in archiveInfo.IncludedFilePathList)
				{
					writer.WriteStartElement("file");
					writer.WriteAttributeString("path", filePath);
					writer.WriteEndElement();
				}
				
				writer.WriteEndElement();
			}
			
			writer.WriteEndElement(); // patch
			
			// Save files
			writer.WriteStartElement("files");
			writer.WriteAttributeString("count", FileDictionary.Count.ToString());

			foreach (AssetVersionInfo.FileInfo fileInfo in FileDictionary.Values)
			{
				writer.WriteStartElement("file");
				writer.WriteAttributeString("path", fileInfo.FilePath);
				writer.WriteAttributeString("md5", fileInfo.FileMd5);
				writer.WriteAttributeString("size", fileInfo.FileSize.ToString());
				writer.WriteAttributeString("sourceMd5", fileInfo.FileSourceMd5);
				writer.WriteAttributeString("sourceSize", fileInfo.FileSourceSize.ToString());
				writer.WriteEndElement();
			}
			
			writer.WriteEndElement(); // files
		}
	}

	/// <summary>
	/// Hashes from the stream's current position to its end, while length is the stream's whole
	/// Length cast to int, so the two cover different spans unless the stream starts at position 0.
	/// </summary>
	public static void GetFileInfo(Stream fileStream, out byte[] md5Hash, out int length)
	{
		using (MD5 md5 = MD5.Create())
		{
			md5Hash = md5.ComputeHash(fileStream);
			length = (int)fileStream.Length;
		}
	}
	
	public static void GetFileInfo(Stream fileStream, out string md5HashString, out int length)
	{
		byte[] md5;
		
		GetFileInfo(fileStream, out md5, out length);
		
		// The 16-byte MD5 becomes a 24-character Base64 string ending in "==", the form kept in
		// FileMd5.
		md5HashString = Convert.ToBase64String(md5);
	}

	public static void GetFileInfo(String filePath, out FileInfo fileInfo)
	{
		using (FileStream fileStream = File.OpenRead(filePath))
		{
			byte[] md5;
			int size;
			
			GetFileInfo(fileStream, out md5, out size);
			
			fileInfo = new FileInfo();
			// Backslashes become forward slashes, so the stored path, which the directory walk
			// also uses as its key, has one separator style whatever the input used.
			fileInfo.FilePath = filePath.Replace('\\', '/');
			fileInfo.FileSize = size;
			fileInfo.FileMd5 = Convert.ToBase64String(md5);
		}
	}

	/// <summary>
	/// Walks rootDirectory depth-first, adding one record per file; .meta and .svn-base files
	/// (matched case-insensitively) and directories ending in .svn are skipped. Keys keep the
	/// rootDirectory prefix, so records from two walks match in GetFileInfoDiff only when both used
	/// the same root string, and a key already in the dictionary makes Add throw.
	/// </summary>
	public static void GetFileInfo(string rootDirectory, Dictionary<string, AssetVersionInfo.FileInfo> fileInfoDictionary)
	{
		string[] files = System.IO.Directory.GetFiles(rootDirectory);
		foreach (string filePath in files)
		{
			if (filePath.ToLower().EndsWith(".meta"))
			{
				continue;
			}

			if (filePath.ToLower().EndsWith(".svn-base"))
			{
				continue;
			}
		
			AssetVersionInfo.FileInfo fileInfo;
			AssetVersionInfo.GetFileInfo(filePath, out fileInfo);
			
			fileInfoDictionary.Add(fileInfo.FilePath, fileInfo);
		}
		
		string[] subDirectories = System.IO.Directory.GetDirectories(rootDirectory);
		foreach (string subDirectory in subDirectories)
		{
			if (subDirectory.EndsWith(".svn") || subDirectory.EndsWith(".svn/"))
			{
				continue;
			}

			GetFileInfo(subDirectory, fileInfoDictionary);
		}
	}

	/// <summary>
	/// Appends to the caller's lists without clearing them, and a path present in both with a
	/// different FileMd5 is reported as added. Example: old {a:x, b:y} and new {b:z, c:w} give
	/// added [b, c], removed [a], same [].
	/// </summary>
	public static void GetFileInfoDiff(Dictionary<string, AssetVersionInfo.FileInfo> oldFileInfoDictionary, 
		Dictionary<string, AssetVersionInfo.FileInfo> newFileInfoDictionary, 
		ref List<string> addedFilePathList,
		ref List<string> removedFilePathList,
		ref List<string> sameFilePathList)
	{
		List<string> oldFilePathList = new List<string>(oldFileInfoDictionary.Keys);
		List<string> newFilePathList = new List<string>(newFileInfoDictionary.Keys);

		foreach (string filePath in newFilePathList)
		{
			if (!oldFilePathList.Contains(filePath))
			{
				addedFilePathList.Add(filePath);
			}
			else
			{
				AssetVersionInfo.FileInfo newFileInfo = newFileInfoDictionary[filePath];
				AssetVersionInfo.FileInfo oldFileInfo = oldFileInfoDictionary[filePath];
				
				if (newFileInfo.FileMd5 != oldFileInfo.FileMd5)
				{
					addedFilePathList.Add(filePath);
				}
				else
				{
					sameFilePathList.Add(filePath);
				}
			}
		}

		foreach (string filePath in oldFilePathList)
		{
			if (!newFilePathList.Contains(filePath))
			{
				removedFilePathList.Add(filePath);
			}
		}
	}
	
	/// <summary>
	/// Compares equal-length streams in 8-byte blocks from their current positions; the block count
	/// rounds up, so 20 bytes take 3 reads.
	/// </summary>
	public static bool IsSameFile(FileStream fileStream1, FileStream fileStream2)
	{
		if (fileStream1.Length != fileStream2.Length)
		{
			return false;
		}

		int length = (int)Math.Ceiling((double)fileStream1.Length / 8);
		
		byte[] buf1 = new byte[8];
		byte[] buf2 = new byte[8];
		
		for (int i = 0; i < length; ++i)
		{
			fileStream1.Read(buf1, 0, 8);
			fileStream2.Read(buf2, 0, 8);
			
			if (BitConverter.ToInt64(buf1, 0) != BitConverter.ToInt64(buf2, 0))
			{
				return false;
			}
		}

		return true;
	}
}
