// Stand-in for the game's asset host's patch: built when the server starts from the files under
// Asset/Patch/ with the tool side of AssetVersionInfo, as UpdateScene fetches it under
// /Asset/<platform>/: update.xml, asset_version_<N>.xml and the one archive at <N>/<archive>.
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace GameServer
{
	public static class AssetPatch
	{
		public const int Version = 1;
		public const string ArchiveName = "patch.zip";

		/// <summary>The patch's files by their path under /Asset/ (e.g. "Android/update.xml").</summary>
		public static Dictionary<string, byte[]> Build(string patchFolder)
		{
			string platform = AssetVersionInfo.GetPlatformPathName(UnityEngine.RuntimePlatform.Android);
			var info = new AssetVersionInfo();
			info.Patch.Version = Version;
			var files = new Dictionary<string, AssetVersionInfo.FileInfo>();
			AssetVersionInfo.GetFileInfo(patchFolder, files);

			// The archive's entries and the manifest's paths are relative to the extract folder
			// (Documents/assetbundles/), as UpdateScene unzips and checks them.
			var archive = new AssetVersionInfo.ArchiveInfo { Update = true };
			var zipped = new MemoryStream();
			using (var zip = new ZipOutputStream(zipped))
			{
				foreach (AssetVersionInfo.FileInfo file in files.Values)
				{
					string path = Path.GetRelativePath(patchFolder, file.FilePath).Replace('\\', '/');
					zip.PutNextEntry(new ZipEntry(path));
					byte[] bytes = File.ReadAllBytes(file.FilePath);
					zip.Write(bytes, 0, bytes.Length);
					file.FilePath = path;
					info.FileDictionary.Add(path, file);
					archive.IncludedFilePathList.Add(path);
				}
			}
			byte[] archiveBytes = zipped.ToArray();
			string md5;
			int size;
			AssetVersionInfo.GetFileInfo(new MemoryStream(archiveBytes), out md5, out size);
			archive.ArchiveFileInfo = new AssetVersionInfo.FileInfo { FilePath = ArchiveName, FileMd5 = md5, FileSize = size };
			info.Patch.ArchiveList.Add(archive);

			var manifest = new MemoryStream();
			info.SaveToFile(manifest);
			var update = new MemoryStream();
			AssetVersionInfo.WriteUpdateInfo(update, Version, true);
			return new Dictionary<string, byte[]>
			{
				{ platform + "/" + AssetVersionInfo.GetUpdateFileName(), update.ToArray() },
				{ platform + "/" + AssetVersionInfo.GetAssetVersionFileName(Version), manifest.ToArray() },
				{ platform + "/" + Version + "/" + ArchiveName, archiveBytes },
			};
		}
	}
}
