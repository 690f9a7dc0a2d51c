// Stand-in for the Ice run time (ZeroC Ice 3.6), which cannot be had here: a small working
// replacement with no network. BasicStream really encodes and decodes values; an Incoming carries
// one request's encoded in-params to a servant and its reply or exception back to the host.
using System;
using System.IO;
using System.Text;

namespace Ice
{
    public enum FormatType
    {
        DefaultFormat
    }

    public enum DispatchStatus
    {
        DispatchAsync
    }

    public class Current
    {
        /// <summary>
        /// Holds only the operation, unlike Ice's Current, which also carries the identity, facet,
        /// mode, context and more.
        /// </summary>
        public string operation;
    }

    public interface AMDCallback
    {
        void ice_exception(System.Exception ex);
    }

    public class LocalException : System.Exception
    {
        public LocalException(string message) : base(message)
        {
        }
    }

    public class OperationNotExistException : LocalException
    {
        public readonly string operation;

        public OperationNotExistException(string operation) : base("operation does not exist: " + operation)
        {
            this.operation = operation;
        }
    }

    public class MarshalException : LocalException
    {
        public MarshalException(string message) : base(message)
        {
        }
    }

    public abstract class ObjectImpl
    {
        public virtual DispatchStatus dispatch__(IceInternal.Incoming inS__, Current current__)
        {
            // Throws for every operation, unlike Ice, whose ObjectImpl first serves ice_id,
            // ice_ids, ice_isA and ice_ping.
            throw new OperationNotExistException(current__.operation);
        }
    }
}

namespace IceInternal
{
    /// <summary>
    /// Ice 1.1 encoding of the basic types: sizes in one byte (or 255 and an int), little-endian
    /// ints and floats, strings as a size and UTF-8 bytes.
    /// </summary>
    public class BasicStream
    {
        private readonly MemoryStream buf;

        public BasicStream()
        {
            buf = new MemoryStream();
        }

        public BasicStream(byte[] data)
        {
            buf = new MemoryStream(data ?? new byte[0], false);
        }

        public byte[] ToArray()
        {
            return buf.ToArray();
        }

        public void writeSize(int v)
        {
            if (v > 254)
            {
                buf.WriteByte(255);
                writeInt(v);
            }
            else
            {
                buf.WriteByte((byte)v);
            }
        }

        public void writeByte(byte v)
        {
            buf.WriteByte(v);
        }

        public void writeBool(bool v)
        {
            buf.WriteByte(v ? (byte)1 : (byte)0);
        }

        public void writeInt(int v)
        {
            // BitConverter follows the host's byte order, so ints and floats here are
            // little-endian only on little-endian hosts, while Ice always encodes them
            // little-endian.
            buf.Write(BitConverter.GetBytes(v), 0, 4);
        }

        public void writeFloat(float v)
        {
            buf.Write(BitConverter.GetBytes(v), 0, 4);
        }

        public void writeString(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            writeSize(bytes.Length);
            buf.Write(bytes, 0, bytes.Length);
        }

        private byte[] readBytes(int n)
        {
            byte[] b = new byte[n];
            if (buf.Read(b, 0, n) != n)
            {
                // Ice throws UnmarshalOutOfBoundsException, a MarshalException subclass, for a
                // short read; this stub throws MarshalException itself.
                throw new Ice.MarshalException("unexpected end of stream");
            }
            return b;
        }

        public int readSize()
        {
            byte b = readByte();
            return b == 255 ? readInt() : b;
        }

        public byte readByte()
        {
            return readBytes(1)[0];
        }

        public bool readBool()
        {
            return readByte() != 0;
        }

        public int readInt()
        {
            return BitConverter.ToInt32(readBytes(4), 0);
        }

        public float readFloat()
        {
            return BitConverter.ToSingle(readBytes(4), 0);
        }

        public string readString()
        {
            return Encoding.UTF8.GetString(readBytes(readSize()));
        }
    }

    /// <summary>
    /// One request: the host makes it from the operation name and the encoded in-params, invokes
    /// it on a servant, then reads Reply or Exception once IsCompleted.
    /// </summary>
    public class Incoming
    {
        private readonly BasicStream params_;

        public Ice.Current Current { get; private set; }
        public BasicStream Reply { get; internal set; }
        public System.Exception Exception { get; internal set; }
        public bool IsCompleted { get; internal set; }

        public Incoming(string operation, byte[] inParams)
        {
            Current = new Ice.Current { operation = operation };
            params_ = new BasicStream(inParams);
        }

        public BasicStream startReadParams()
        {
            // Returns the params without reading an encapsulation header, unlike Ice, where
            // in-params begin with the encapsulation's size and encoding version.
            return params_;
        }

        public void endReadParams()
        {
        }

        public void invoke(Ice.ObjectImpl servant)
        {
            try
            {
                servant.dispatch__(this, Current);
            }
            catch (System.Exception ex)
            {
                Exception = ex;
                IsCompleted = true;
            }
        }
    }

    public class IncomingAsync : Ice.AMDCallback
    {
        private readonly Incoming inc_;
        private bool responded_;

        protected IncomingAsync(Incoming inc)
        {
            inc_ = inc;
        }

        protected bool validateResponse__(bool ok)
        {
            lock (this)
            {
                if (responded_)
                {
                    return false;
                }
                responded_ = true;
                return true;
            }
        }

        protected void writeEmptyParams__()
        {
            inc_.Reply = new BasicStream();
        }

        protected BasicStream startWriteParams__(Ice.FormatType format)
        {
            inc_.Reply = new BasicStream();
            return inc_.Reply;
        }

        protected void endWriteParams__(bool ok)
        {
            inc_.Reply = new BasicStream(inc_.Reply.ToArray());
        }

        protected void response__()
        {
            inc_.IsCompleted = true;
        }

        protected void exception__(System.Exception ex)
        {
            inc_.Reply = null;
            inc_.Exception = ex;
            inc_.IsCompleted = true;
        }

        public void ice_exception(System.Exception ex)
        {
            if (validateResponse__(false))
            {
                exception__(ex);
            }
        }
    }
}
