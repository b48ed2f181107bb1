namespace ALRINOR.Renvirio.Data
{
    /// <summary>
    /// Provides an interface for a data storage.
    /// </summary>
    internal interface IDataStorage
    {
        /// <summary>
        /// Gets the name of the storage.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the length of the storage.
        /// </summary>
        long Length { get; }

        /// <summary>
        /// Gets a boolean value indicating if the storage is open.
        /// </summary>
        bool IsOpen();

        /// <summary>
        /// Opens the storage.
        /// </summary>
        /// <param name="Name">Name of the storage</param>
        void Open(string Name);

        /// <summary>
        /// Gets a boolean value indicating if the storage exists.
        /// </summary>
        /// <param name="Name">Name of the storage</param>
        bool Exists(string Name);

        /// <summary>
        /// Closes the storage.
        /// </summary>
        void Close();
    }

    /// <summary>
    /// Provides an interface for reading records from a data storage.
    /// </summary>
    internal interface IDataStorageReader<T, R>
    {
        bool FindFirst(T Type, out R DataRecord);

        bool FindNext(out R DataRecord);

        bool ReadFirst(out R DataRecord);

        bool ReadNext(out R DataRecord);
    }

    /// <summary>
    /// Provides an interface for writing records to a data storage.
    /// </summary>
    internal interface IDataStorageWriter<T>
    {
        void Flush();

        void Store(T DataRecord);
    }
}
