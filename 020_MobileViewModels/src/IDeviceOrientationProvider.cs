/*
 * Orientation is nullable; each change is reported through OrientationChanged with the new value.
 */
using System;

namespace Mobile.ViewModels;

public enum DeviceOrientation
{
    Landscape,
    Portrait
}

public interface IDeviceOrientationProvider
{
    DeviceOrientation? Orientation { get; }
    event Action<DeviceOrientation> OrientationChanged;
}
