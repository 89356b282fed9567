namespace BelreVel
{
  public enum RdtGateConnectionState : int
  {
    /// <summary>
    /// Values cross the wire as numbers; aliases share them, so a switch cannot list both names.
    /// </summary>
    Closed = 0,
    Lost = 1,
    Established = 2,
    Failed = 3,
    Connecting = 4,
    RemoteEstablished = 5,
    RemoteClosed = 6,
    Disconnected = 7,
    // names the client library reports: the same states as above, and the gate not reachable
    Connected = Established,
    Error = Failed,
    RemoteConnected = RemoteEstablished,
    NoSignal = 8
  }
}
