/// <summary>The state of the connection between Daydream and Unity.</summary>
public enum GvrConnectionState {
  /// <summary>There was an error connecting to the Daydream controller.</summary>
  Error = -1,

  /// The controller is disconnected.
  Disconnected = 0,

  /// The controller is scanning.
  Scanning = 1,

  /// The controller is connecting.
  Connecting = 2,

  /// The controller is connected.
  Connected = 3
};

/// <summary>Error codes for the current status of the controller API.</summary>
public enum GvrControllerApiStatus {
  /// There was an error initializing or communicating with the controller service.
  Error = -1,

  /// The controller API is working normally.
  Ok = 0,

  /// The controller API is not supported on this platform.
  Unsupported = 1,

  /// The app has not been authorized to use the Daydream VR service.
  NotAuthorized = 2,

  /// The Daydream VR service is unavailable.
  Unavailable = 3,

  /// The controller receiver is too old for the controller API client.
  ApiServiceObsolete = 4,

  /// The controller API client is too old for the controller receiver.
  ApiClientObsolete = 5,

  /// The controller receiver is malfunctioning.
  ApiMalfunction = 6
}

/// <summary>The battery level of the Daydream controller.</summary>
public enum GvrControllerBatteryLevel {
  /// <summary>There is a problem with the connection to Daydream, so the battery level is not
  /// known.</summary>
  Error = -1,

  /// The battery level has not been reported yet.
  Unknown = 0,

  /// The battery level is critically low.
  CriticalLow = 1,

  /// The battery level is low.
  Low = 2,

  /// The battery level is medium.
  Medium = 3,

  /// The battery level is almost full.
  AlmostFull = 4,

  /// The battery level is full.
  Full = 5
};
