namespace ALRINOR.Renvirio
{
  /// <summary>
  /// The encryption of a hosted network (IHostedNetworkProvider.SetEncryption).
  /// </summary>
  public enum EncryptionAlgorithm
  {
    None
  }
}
