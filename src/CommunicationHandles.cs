/// <summary>
/// Native communication port, opaque: only its pointer is held
/// </summary>
public struct AbstractCommunicationInterfaces
{
}

/// <summary>
/// Native channel to one device address on a port, opaque: only its pointer is held
/// </summary>
public struct CommunicationChannel
{
}
