/*
 * Extracts a zip, given as a path or a caller-owned stream, into a directory. UnZipAsync first
 * checks the CRC-32 of every entry on the calling thread. It then passes the same source to
 * UnZipRoutine, a coroutine that runs UnZip as a thread-pool task and polls its progress once per
 * frame. The worker and the coroutine share only two counters, accessed through Volatile. A file
 * opened from a path is closed by the method that opened it, and a passed-in stream is left open.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Unzips on a background thread; run the returned IEnumerator as a coroutine. onProgress gets
/// values in [0,1) while working and exactly one 1 at the end. An empty (or zero-byte) zip is valid.
/// </summary>
public static class JDZip
{
    /// <param name="source">a zip file path or a Stream</param>
    public static IEnumerator UnZipAsync(object source, string destDir, string password, bool overwrite, Action<float> onProgress)
    {
        // a zip that can't be read, its directory or any entry's data, throws here, at the call, where the caller's error handling sees it, not inside the coroutine
        Stream stream = source as Stream ?? File.OpenRead((string)source);
        try
        {
            // A seekable zero-length stream skips the check; UnZip returns early on the same test,
            // so the coroutine just reports 1.
            if (stream.CanSeek && stream.Length != 0)
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Reading the whole entry through Open decompresses it, so damaged data
                        // shows up either while reading or at the comparison below, which names
                        // the entry.
                        var crc = new Crc32();
                        using (Stream data = entry.Open())
                        {
                            crc.Append(data);
                        }
                        if (crc.GetCurrentHashAsUInt32() != entry.Crc32)
                        {
                            throw new InvalidDataException("资源包已损坏: " + entry.FullName);
                        }
                    }
                }
            }
        }
        finally
        {
            // Only a stream opened from a path is disposed, and the archive was built with
            // leaveOpen true, so a caller's stream stays open either way.
            if (!(source is Stream))
            {
                stream.Dispose();
            }
        }
        return UnZipRoutine(source, destDir, password, overwrite, onProgress);
    }

    private static IEnumerator UnZipRoutine(object source, string destDir, string password, bool overwrite, Action<float> onProgress)
    {
        // This is an iterator, so the exception surfaces on the first MoveNext inside the
        // coroutine, not at the UnZipAsync call.
        if (!string.IsNullOrEmpty(password))
        {
            throw new NotSupportedException("password protected zip");
        }
        // total starts at 1, so frames before the worker's first report compute 0.
        int done = 0, total = 1;
        Task task = Task.Run(() => UnZip(source, destDir, overwrite, (d, t) =>
        {
            // The worker writes both counters after each entry, and the polling loop reads them on
            // the main thread.
            Volatile.Write(ref total, t);
            Volatile.Write(ref done, d);
        }));
        float reported = -1f;
        while (!task.IsCompleted)
        {
            int t = Volatile.Read(ref total);
            // Capped at 0.99 so that 1 is sent only once, after the task ends; e.g. 3 of 4 entries
            // gives 0.75, and 4 of 4 while the task is still finishing gives 0.99.
            float progress = t > 0 ? Math.Min(0.99f, (float)Volatile.Read(ref done) / t) : 0f;
            // Only changed values are passed on, so a frame with no newly finished entry invokes
            // nothing.
            if (progress != reported && onProgress != null)
            {
                reported = progress;
                onProgress(progress);
            }
            yield return null;
        }
        // A failed extraction rethrows its base exception inside the coroutine, and the final 1 is
        // never sent.
        if (task.Exception != null)
        {
            throw task.Exception.GetBaseException();
        }
        if (onProgress != null)
        {
            onProgress(1f);
        }
    }

    private static void UnZip(object source, string destDir, bool overwrite, Action<int, int> progress)
    {
        Stream stream = source as Stream ?? File.OpenRead((string)source);
        try
        {
            if (stream.CanSeek && stream.Length == 0)
            {
                return;
            }
            // The trailing slash makes GetFullPath return an absolute directory path;
            // CreateDirectory then makes it along with any missing parents.
            string root = Path.GetFullPath(destDir + "/");
            Directory.CreateDirectory(root);
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                int count = zip.Entries.Count;
                for (int i = 0; i < count; i++)
                {
                    ZipArchiveEntry entry = zip.Entries[i];
                    // GetFullPath resolves any relative segments of the entry name against root.
                    string path = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    // Names ending in a slash are directory entries; they only create the folder.
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(path);
                    }
                    else if (overwrite || !File.Exists(path))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        // Overwrite is passed as true because this branch runs only when overwrite
                        // is set or the file does not exist yet.
                        entry.ExtractToFile(path, true);
                    }
                    // Counted for every entry, including directories and skipped existing files,
                    // so the last call is (count, count).
                    progress(i + 1, count);
                }
            }
        }
        finally
        {
            if (!(source is Stream))
            {
                stream.Dispose();
            }
        }
    }
}
