/*
 * Persists objects as length-framed records and reads them back. Each record is an 8-byte ulong
 * length, then a 16-byte class GUID, then whatever the object's own Save writes; a null object is
 * a length of 16 followed by 16 zero bytes. The Stream overloads copy through a StreamClass buffer
 * and hand off to the IStream overloads, which do the framing. Loading finds the class by matching
 * that GUID against the exported class types of a named assembly, then lets the new instance read
 * its own data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ALRINOR.Renvirio
{
    public class StmUtil
    {
        /// <summary>
        /// Null marker of sixteen zero bytes, written in place of a class GUID and compared against
        /// on load.
        /// </summary>
        private static byte[] NULL_OBJECT = new byte[16];
        /// <summary>
        /// Scratch buffers that every load call reuses, so their contents change on each call.
        /// </summary>
        private static byte[] m_arr8 = new byte[8];
        private static byte[] m_arr16 = new byte[16];

        //*---------------------------------------------------*
        // method: SaveObject
        //*---------------------------------------------------*
        public static void SaveObject(Stream stm, IPersistStream ps)
        {
            // The record is built in this buffer first, then copied to the .NET stream in one
            // write.
            StreamClass memstrm = new StreamClass();
            SaveObject(memstrm, ps);

            ulong size, end;
            uint written;

            // After saving, the current position equals the number of bytes written, so it gives
            // the copy length.
            memstrm.Seek(0,(int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out end);
            memstrm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_SET, out size);

            byte[] arr = new byte[end];
            memstrm.Read(arr, (uint)end, out written);
            stm.Write(arr, 0, (int)end);
        }

        public static void SaveObject(IStream stm, IPersistStream ps)
        {
            uint written;
            if (ps == null)
            {
                stm.Write(BitConverter.GetBytes((ulong)NULL_OBJECT.Length), sizeof(ulong), out written);
                stm.Write(NULL_OBJECT, (uint)NULL_OBJECT.Length, out written);
            }
            else
            {
                Exception exception = null;
                ulong posBeforeObj;
                stm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out posBeforeObj);
                ulong posAfterObj, dummy2;
                // Placeholder length, patched once the record's real size is known.
                stm.Write(BitConverter.GetBytes((ulong)0), sizeof(ulong), out written);
                try
                {
                    // A failure is held back so the length can still be patched and the position
                    // restored before it is rethrown.
                    SimpleSaveObject(stm, ps);
                }
                catch (Exception exc)
                {
                    exception = exc;
                }
                stm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out posAfterObj);
                // The size counts the GUID plus the object data but not the prefix itself; for
                // example, 40 data bytes give 16 + 40 = 56.
                ulong size = posAfterObj - posBeforeObj - 8;
                // Seek back to patch the prefix, then return to the end so later writes follow
                // this record.
                stm.Seek((long)posBeforeObj, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_SET, out dummy2);
                stm.Write(BitConverter.GetBytes(size), sizeof(ulong), out written);
                stm.Seek((long)posAfterObj, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_SET, out dummy2);
                if (exception != null)
                    throw new Exception("Failed to save object", exception);
            }
        }

        //*---------------------------------------------------*
        // method: LoadObject
        //*---------------------------------------------------*
        public static void LoadObject(Stream stm, string strAssembly, out Object obj)
        {
            obj = null;
            long size = stm.Length;
            if (size <= 0)
                throw new Exception(string.Format("Failed to load object (stream size: {0})!", size));
            byte[] arr = new byte[size];
            // Reads from the current position, so count can be less than the full stream length.
            int count = stm.Read(arr, 0, (int)size);

            StreamClass memstrm = new StreamClass();
            uint written;
            memstrm.Write(arr, (uint)size, out written);
            ulong end;
            memstrm.Seek(0,(int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_SET, out end);

            LoadObject(memstrm, strAssembly, out obj);
            memstrm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out end);
            // Moves back by the bytes read but not consumed; for example, reading 100 bytes of
            // which the record used 60 seeks by -40.
            stm.Seek((long)end - count, SeekOrigin.Current);
        }

        public static void LoadObject(IStream stm, string strAssembly, out Object obj)
        {
            obj = null;
            uint read;
            stm.Read(m_arr8, sizeof(ulong), out read);
            ulong objStart, dummy;
            ulong len = BitConverter.ToUInt64(m_arr8, 0);
            // objStart is just past the prefix, so objStart + len is the end of the record.
            stm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out objStart);

            stm.Read(m_arr16, sizeof(ulong) * 2, out read);
            // For a null record only the 16 marker bytes are read, which matches the length of 16
            // written for it, and obj stays null.
            if (!NULL_OBJECT.SequenceEqual(m_arr16))
            {
                Exception exception = null;
                try
                {
                    SimpleLoadObject(stm, new Guid(m_arr16), strAssembly, out obj);
                }
                catch (Exception exc)
                {
                    exception = exc;
                    obj = null;
                }
                stm.Seek(0, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_CUR, out dummy);
                // However much Load actually read, the position is forced to the record's end so
                // the next record lines up.
                ulong endPosition = objStart + len;
                if (endPosition != dummy)
                    stm.Seek((long)endPosition, (int)STATSTG_FLAGS.STREAM_SEEK.STREAM_SEEK_SET, out dummy);
                if (exception != null)
                    throw new Exception("Failed to load object", exception);
            }
        }

        private static void SimpleSaveObject(IStream stm, IPersistStream ps)
        {
            Guid guid;
            ps.GetClassID(out guid);
            uint written;
            byte[] arr = guid.ToByteArray();
            stm.Write(arr, (uint)arr.Length, out written);
            ps.Save(stm, true);
        }

        private static void SimpleLoadObject(IStream stm, Guid guid, string strAssembly, out Object obj)
        {
            obj = null;
            // If no exported class matches the GUID, obj stays null and no error is raised.
            var assembly = System.Reflection.Assembly.Load(new System.Reflection.AssemblyName(strAssembly));
            System.Type[] types = assembly.ExportedTypes.ToArray();
            foreach (System.Type t in types)
            {
                if (t.GetTypeInfo().IsClass && (guid.CompareTo(t.GetTypeInfo().GUID) == 0))
                {
                    IPersistStream instance = null; 
                    obj = Activator.CreateInstance(t);
                    // ComObjectRoot instances expose IPersistStream through QueryInterface, not
                    // through a direct cast.
                    if (!(obj is ComObjectRoot))
                        instance = (IPersistStream)obj;
                    else
                        instance = ((ComObjectRoot)obj).QueryInterface<IPersistStream>();
                    // Only the first matching class is created and loaded.
                    instance.Load(stm);
                    break;
                }
            }
        }
    }
}
