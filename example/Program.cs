/*
 * Drives the virtual camera through each of its calls: Example.exe <video file> <licence code>.
 */
using System;
using System.Runtime.InteropServices;
using VCamCOMLib;


class Program
{
	static void Main(string[] args)
	{
		// new on the interface creates VCamSDKClass through its CoClass attribute; name, rate and
		// size are set before anything plays.
		VCamSDK camera = new VCamSDK();
		camera.SetVCamDeviceName("Example Camera");
		camera.ChangeDefaultFPS(30);
		camera.ChangeDefaultVideoSize(1);
		// Four by two pixels at three bytes each is 24 bytes, and i * 10 peaks at 230, so the byte
		// cast never wraps.
		byte[] frame = new byte[4 * 2 * 3];
		for (int i = 0; i < frame.Length; i++)
			frame[i] = (byte)(i * 10);
		// PlayBuffer takes the first byte by reference, so the frame must be one contiguous array.
		camera.PlayBuffer(ref frame[0], 4, 2);
		camera.PlayBufferEx(frame, 4, 2);
		camera.PlayVideoFile(args[0]);
		camera.AddOverlay(new byte[2 * 2 * 4], 2, 2, 10, 20, 0);
		camera.AddText("Hello", "Arial", 24, 0, 0xFFFFFF, 0x000000, 10, 40, 1, 0);
		camera.CaptureScreen(0, 0, 640, 480);
		camera.StopCaptureScreen();
		camera.StopPlay();
		try
		{
			camera.SetLicenseCode(args[1]);
		}
		catch (COMException e)
		{
			Console.WriteLine("Licence refused: COMException 0x{0:X8} {1}", e.ErrorCode, e.Message);
		}
	}
}
