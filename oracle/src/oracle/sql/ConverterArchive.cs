/*
 * Stores and retrieves Java-serialized objects in zip archives, as classpath resources and as
 * single files. One path is stateful: openArchiveforInsert records the archive name and opens the
 * output streams, insertObj adds one entry per object, and closeArchiveforInsert finishes the
 * file. openArchiveforRead opens that same recorded name with ZipFile, so it needs
 * openArchiveforInsert to have run first, and closeArchiveforRead releases it. The other methods
 * stand alone: readObj scans an archive or loads a resource, insertSingleObj rebuilds an archive
 * through a temporary file, and insertObjtoFile writes one object to its own file.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace oracle.sql
{
	public class ConverterArchive : java.lang.Object
	{
		/// <summary>
		/// Set only by openArchiveforInsert and read by openArchiveforRead; it stays null until the
		/// first insert-open.
		/// </summary>
		private string m_izipName;

		private java.io.FileOutputStream m_ifStream;

		private java.util.zip.ZipOutputStream m_izStream;

		private java.io.InputStream m_riStream;

		private java.util.zip.ZipFile m_rzipFile;

		/// <summary>
		/// insertSingleObj writes its temporary archive to a literal with this same value, resolved
		/// against the current working directory.
		/// </summary>
		private const string TEMPFILE = "gsstemp.zip";

		[LineNumberTable(new byte[]
		{
			20, 232, 56, 103, 103, 103, 
			231, 69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConverterArchive()
		{
			// Every stream field starts null; the open methods fill them in.
			this.m_ifStream = null;
			this.m_izStream = null;
			this.m_riStream = null;
			this.m_rzipFile = null;
		}

		[LineNumberTable(new byte[]
		{
			160, 175, 109, 99, 98, 135, 98, 98,
			103, 103, 146, 225, 56, 226, 74, 129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object readObj(string str)
		{
			// The lookup is relative to the runtime class of this object, so a subclass resolves
			// relative names against its own package.
			java.net.URL resource = java.lang.Object.instancehelper_getClass(this).getResource(str);
			if (resource == null)
			{
				return null;
			}
			try
			{
				return new java.io.ObjectInputStream(resource.openStream()).readObject();
			}
			catch (java.io.IOException)
			{
			}
			catch (java.lang.ClassNotFoundException)
			{
			}
			// A missing resource, an I/O failure and an unknown class all give null, so callers
			// can't tell them apart.
			return null;
		}

		[LineNumberTable(new byte[]
		{
			42, 139, 22, 194, 225, 58
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void closeArchiveforInsert()
		{
			try
			{
				// The zip stream is closed before the file stream because closing it writes the
				// archive's trailing directory through the file stream; I/O errors here are
				// ignored.
				this.m_izStream.close();
				this.m_ifStream.close();
			}
			catch (java.io.IOException)
			{
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 164, 93, 162, 129, 102, 230, 56
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void closeArchiveforRead()
		{
			try
			{
				this.m_rzipFile.close();
			}
			catch (java.io.IOException ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
				// A failed close ends the whole process with exit status 0 after printing the
				// stack trace.
				java.lang.System.exit(0);
			}
		}

		[LineNumberTable(new byte[]
		{
			51, 98, 98, 135, 140, 113, 103, 102,
			246, 59, 226, 71, 225, 51
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void insertObj(object obj, string str)
		{
			// Must be called between openArchiveforInsert and closeArchiveforInsert; write
			// failures are raised as unchecked exceptions.
			java.util.zip.ZipEntry e = new java.util.zip.ZipEntry(str);
			try
			{
				// Each entry gets its own ObjectOutputStream and stream header, which is why
				// readObj can open a fresh ObjectInputStream for each entry.
				this.m_izStream.putNextEntry(e);
				java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(this.m_izStream);
				objectOutputStream.writeObject(obj);
				// flush rather than close, because closing would also close the shared zip stream
				// and end the archive.
				objectOutputStream.flush();
				this.m_izStream.closeEntry();
			}
			catch (java.io.IOException ex)
			{
				throw new java.lang.RuntimeException(ex);
			}
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			160, 117, 103, 223, 7, 168, 159, 11,
			168, 82, 130, 129, 176, 135, 103, 103,
			241, 60, 226, 69, 129, 144, 127, 10,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void insertObjtoFile(string str1, string str2, object obj)
		{
			java.io.File file = new java.io.File(str1);
			// The directory and the name are joined with no separator, so str1 needs a trailing
			// separator: "data/" and "x.ser" give "data/x.ser", but "data" gives "datax.ser".
			java.io.File file2 = new java.io.File(new java.lang.StringBuffer(java.lang.String.valueOf(str1)).append(str2).toString());
			if (!file.isDirectory())
			{
				throw new java.io.IOException(new java.lang.StringBuffer("directory ").append(str1).append(" doesn't exist").toString());
			}
			if (file2.exists())
			{
				try
				{
					// The result of delete is not checked; only a SecurityException is turned into
					// an IOException.
					file2.delete();
				}
				catch (java.lang.SecurityException)
				{
					throw new java.io.IOException("file exist, can't overwrite file.");
				}
			}
			try
			{
				java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(file2);
				java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(fileOutputStream);
				objectOutputStream.writeObject(obj);
				// Closing the object stream also closes the file stream under it.
				objectOutputStream.close();
			}
			catch (java.io.FileNotFoundException)
			{
				throw new java.io.IOException("file can't be created.");
			}
			java.io.PrintStream printStream = java.lang.System.@out;
			string notice = new java.lang.StringBuffer().append(str2).append(" has been successfully stored in ").toString();
			printStream.print(notice);
			java.io.PrintStream printStream2 = java.lang.System.@out;
			string fileName = str1;
			printStream2.println(fileName);
		}

		[LineNumberTable(new byte[]
		{
			68, 98, 98, 98, 98, 130, 98, 130,
			135, 171, 167, 135, 107, 232, 70, 103,
			130, 104, 179, 105, 104, 105, 105, 233,
			54, 232, 78, 104, 105, 105, 104, 103,
			255, 37, 32, 226, 99, 130, 146, 130,
			146, 130, 136, 130, 146, 108, 103, 138,
			127, 41, 98, 146, 98, 242, 71, 199,
			104, 104, 105, 105, 104, 255, 24, 55,
			226, 75, 130, 146, 130, 146, 130, 168,
			127, 10, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void insertSingleObj(string str1, object obj, string str2)
		{
			java.io.File file = new java.io.File(str1);
			// An existing file is rebuilt through the temporary archive; otherwise a new archive
			// holding only this entry is created at str1.
			if (file.isFile())
			{
				try
				{
					java.io.FileInputStream fileInputStream = new java.io.FileInputStream(str1);
					java.util.zip.ZipInputStream zipInputStream = new java.util.zip.ZipInputStream(fileInputStream);
					java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream("gsstemp.zip");
					java.util.zip.ZipOutputStream zipOutputStream = new java.util.zip.ZipOutputStream(fileOutputStream);
					zipInputStream.available();
					// Entries are copied one object each while the input reports data available.
					while (zipInputStream.available() != 0)
					{
						java.util.zip.ZipEntry zipEntry = zipInputStream.getNextEntry();
						// An entry named str2 is skipped here, so the new object replaces it
						// instead of appearing twice.
						if (zipEntry != null && !java.lang.String.instancehelper_equals(zipEntry.getName(), str2))
						{
							zipOutputStream.putNextEntry(zipEntry);
							java.io.ObjectInputStream objectInputStream = new java.io.ObjectInputStream(zipInputStream);
							java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(zipOutputStream);
							object entryObject = objectInputStream.readObject();
							objectOutputStream.writeObject(entryObject);
						}
					}
					java.util.zip.ZipEntry zipEntry2 = new java.util.zip.ZipEntry(str2);
					zipOutputStream.putNextEntry(zipEntry2);
					java.io.ObjectOutputStream objectOutputStream2 = new java.io.ObjectOutputStream(zipOutputStream);
					objectOutputStream2.writeObject(obj);
					// Closing the object stream closes the zip stream too, which completes the
					// temporary archive before it is renamed over the target.
					objectOutputStream2.close();
					zipInputStream.close();
				}
				catch (java.io.FileNotFoundException ex)
				{
					// FileNotFoundException and StreamCorruptedException are IOException
					// subclasses caught first and rewrapped with only their message; any other
					// IOException passes through unchanged.
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex));
				}
				catch (java.io.StreamCorruptedException ex2)
				{
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex2));
				}
				catch (java.io.IOException)
				{
					throw;
				}
				catch (java.lang.ClassNotFoundException ex4)
				{
					// readObject on a copied entry can fail with a class the runtime can't load;
					// this surfaces as an IOException.
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex4));
				}
				java.io.File file2 = new java.io.File("gsstemp.zip");
				// The original archive is moved aside before the rename and put back if the rename
				// fails, so the target keeps its data until the new archive is in place.
				java.io.File backup = new java.io.File(new java.lang.StringBuffer(str1).append(".bak").toString());
				try
				{
					// The || stops early: if moving the original aside fails, the temporary
					// archive is not renamed, and the target is put back from the backup either
					// way.
					if (!file.renameTo(backup) || !file2.renameTo(file))
					{
						backup.renameTo(file);
						throw new java.io.IOException(new java.lang.StringBuffer("can't write to target file ").append(str1).toString());
					}
					// The backup is removed only after the new archive is in place at str1.
					backup.delete();
				}
				catch (java.lang.SecurityException ex5)
				{
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex5));
				}
				catch (NullReferenceException ex6)
				{
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex6));
				}
			}
			else
			{
				try
				{
					// FileOutputStream truncates or creates str1, so this path never keeps earlier
					// entries.
					java.io.FileOutputStream fileOutputStream2 = new java.io.FileOutputStream(str1);
					java.util.zip.ZipOutputStream zipOutputStream2 = new java.util.zip.ZipOutputStream(fileOutputStream2);
					java.util.zip.ZipEntry zipEntry3 = new java.util.zip.ZipEntry(str2);
					zipOutputStream2.putNextEntry(zipEntry3);
					java.io.ObjectOutputStream objectOutputStream3 = new java.io.ObjectOutputStream(zipOutputStream2);
					objectOutputStream3.writeObject(obj);
					objectOutputStream3.close();
				}
				catch (java.io.FileNotFoundException ex8)
				{
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex8));
				}
				catch (java.io.StreamCorruptedException ex9)
				{
					throw new java.io.IOException(java.lang.Throwable.instancehelper_getMessage(ex9));
				}
				catch (java.io.IOException)
				{
					throw;
				}
			}
			// The success notice goes to standard output whichever branch ran.
			java.io.PrintStream printStream = java.lang.System.@out;
			string notice = new java.lang.StringBuffer().append(str2).append(" has been successfully stored in ").toString();
			printStream.print(notice);
			java.io.PrintStream printStream2 = java.lang.System.@out;
			string fileName = str1;
			printStream2.println(fileName);
		}

		[LineNumberTable(new byte[]
		{
			27, 103, 150, 31, 2, 194, 225, 60,
			226, 71, 225, 54
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void openArchiveforInsert(string str)
		{
			// The name is stored before opening, so it is kept even when the open fails.
			this.m_izipName = str;
			try
			{
				// Creating the stream truncates any existing file; open failures are swallowed and
				// the stream fields keep their earlier values.
				this.m_ifStream = new java.io.FileOutputStream(this.m_izipName);
				this.m_izStream = new java.util.zip.ZipOutputStream(this.m_ifStream);
			}
			catch (java.io.FileNotFoundException)
			{
			}
			catch (java.io.IOException)
			{
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 153, 95, 4, 162, 129, 102, 230, 55
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void openArchiveforRead()
		{
			try
			{
				// Opens the name recorded by the last openArchiveforInsert; on failure it prints
				// the stack trace and exits with status 0.
				this.m_rzipFile = new java.util.zip.ZipFile(this.m_izipName);
			}
			catch (java.io.IOException ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
				java.lang.System.exit(0);
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 194, 167, 103, 98, 98, 98, 103,
			130, 103, 177, 104, 104, 226, 56, 232,
			75, 102, 146, 225, 42, 226, 88, 129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object readObj(string str1, string str2)
		{
			try
			{
				java.io.FileInputStream fileInputStream = new java.io.FileInputStream(str1);
				java.util.zip.ZipInputStream zipInputStream = new java.util.zip.ZipInputStream(fileInputStream);
				object result = null;
				zipInputStream.available();
				// Entries are read in order, and the first whose name equals str2 is deserialized
				// before the loop stops.
				while (zipInputStream.available() != 0)
				{
					java.util.zip.ZipEntry zipEntry = zipInputStream.getNextEntry();
					if (zipEntry != null && java.lang.String.instancehelper_equals(zipEntry.getName(), str2))
					{
						java.io.ObjectInputStream objectInputStream = new java.io.ObjectInputStream(zipInputStream);
						result = objectInputStream.readObject();
						break;
					}
				}
				zipInputStream.close();
				// result stays null when no entry named str2 is found.
				return result;
			}
			catch (java.io.IOException)
			{
			}
			catch (java.lang.ClassNotFoundException)
			{
			}
			// I/O and class-loading failures give null, the same as a missing entry.
			return null;
		}
	}
}
