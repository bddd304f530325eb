/*
 * Uses exclusive opening of a named file as a lock across processes: AcquireLock keeps the stream
 * open with no sharing, and Release, Dispose or the finalizer closes it.
 */
using System;
using System.IO;

namespace GenericUtilsNet {
    public class InterProcessSync: IDisposable {
        public InterProcessSync(string name) {
            Name = name;
        }

        public bool AcquireLock() {
            if(_stream != null) {
                throw new InvalidOperationException("Lock is acquired already");
            }

            try{
                _stream = File.Open(Name, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None);
                return true;
            } catch(IOException e) when(!(e is DirectoryNotFoundException)) {
                return false;
            }
        }

        public void Release() {
            _stream?.Dispose();
            _stream = null;
        }

        public string Name {
            get;
            private set;
        }

        #region IDisposable
        public void Dispose() {
            Release();
            GC.SuppressFinalize(this);
        }
        ~InterProcessSync() {
            Release();
        }
        #endregion IDisposable

        private Stream _stream;
    }
}
