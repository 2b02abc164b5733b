using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Shared;

/// <summary>Windows 11의 DWM API로 타이틀 바를 앱 테마(다크)에 맞춘다.</summary>
public static class WindowTheme
{
    [DllImport("dwmapi.dll", PreserveSig = true)]
    static extern int DwmSetWindowAttribute(nint hwnd, int attribute, ref int value, int size);

    const int DwmwaUseImmersiveDarkMode = 20, DwmwaUseImmersiveDarkModeLegacy = 19;
    const int DwmwaBorderColor = 34, DwmwaCaptionColor = 35, DwmwaTextColor = 36;

    /// <summary>창에 다크 타이틀 바를 적용한다. (핸들 생성 시점과 상태 변경 시점에 재적용)</summary>
    public static void ApplyDarkTitleBar(Window window)
    {
        // Reapplied when the handle is created, on load, and on maximize or restore. The direct
        // call below covers windows whose handle already exists.
        window.SourceInitialized += (_, _) => Apply(window);
        window.Loaded += (_, _) => Apply(window);
        window.StateChanged += (_, _) => Apply(window);
        if (new WindowInteropHelper(window).Handle != nint.Zero)
            Apply(window);
    }

    static void Apply(Window window)
    {
        try
        {
            nint hwnd = new WindowInteropHelper(window).Handle;
            if (hwnd == nint.Zero) return;
            // 색상 지원 미만(Win10 1809 등)에서는 DwmSetWindowAttribute가 무시한다.
            int dark = 1;
            // A nonzero HRESULT for attribute 20 triggers a retry with the legacy id 19.
            if (DwmSetWindowAttribute(hwnd, DwmwaUseImmersiveDarkMode, ref dark, sizeof(int)) != 0)
                DwmSetWindowAttribute(hwnd, DwmwaUseImmersiveDarkModeLegacy, ref dark, sizeof(int));

            // DWM 색상 값 = 0x00BBGGRR (BGR 순서)
            int caption = ToColorRef(0x161C25);   // #161C25
            // Return values are ignored here, so a failure leaves the system default colours.
            DwmSetWindowAttribute(hwnd, DwmwaCaptionColor, ref caption, sizeof(int));
            int text = ToColorRef(0xE6EDF7);      // #E6EDF7
            DwmSetWindowAttribute(hwnd, DwmwaTextColor, ref text, sizeof(int));
            int border = ToColorRef(0x2A3442);    // #2A3442
            DwmSetWindowAttribute(hwnd, DwmwaBorderColor, ref border, sizeof(int));
        }
        catch
        {
            // 다크 타이틀 바는 꾸밈 요소 — 실패해도 실행에는 영향 없게 조용히 둔다.
        }
    }

    /// <summary>
    /// Swaps the red and blue bytes, so 0x161C25 becomes 0x251C16.
    /// </summary>
    static int ToColorRef(int rgb) => ((rgb & 0xFF) << 16) | (rgb & 0x00FF00) | ((rgb >> 16) & 0xFF);
}
