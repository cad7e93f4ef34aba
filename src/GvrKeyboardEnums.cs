/// <summary>Errors reported by the VR keyboard.</summary>
public enum GvrKeyboardError {
  /// <summary>
  /// The codes equal the first four GvrKeyboardEvent values.
  /// </summary>
  UNKNOWN = 0,
  SERVICE_NOT_CONNECTED = 1,
  NO_LOCALES_FOUND = 2,
  SDK_LOAD_FAILED = 3
}

/// <summary>Events raised by the VR keyboard.</summary>
public enum GvrKeyboardEvent {
  /// <summary>
  /// Values 0 to 3 mirror GvrKeyboardError. From 4 up they are non-error events.
  /// </summary>
  GVR_KEYBOARD_ERROR_UNKNOWN = 0,
  GVR_KEYBOARD_ERROR_SERVICE_NOT_CONNECTED = 1,
  GVR_KEYBOARD_ERROR_NO_LOCALES_FOUND = 2,
  GVR_KEYBOARD_ERROR_SDK_LOAD_FAILED = 3,
  GVR_KEYBOARD_SHOWN = 4,
  GVR_KEYBOARD_HIDDEN = 5,
  GVR_KEYBOARD_TEXT_UPDATED = 6,
  GVR_KEYBOARD_TEXT_COMMITTED = 7
}

/// <summary>Input modes of the VR keyboard.</summary>
public enum GvrKeyboardInputMode {
  DEFAULT = 0,
  NUMERIC = 1
}
