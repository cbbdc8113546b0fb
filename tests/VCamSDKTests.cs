/*
 * One test per camera call through new VCamSDK() and the stand-in; Output catches the line it prints.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using VCamCOMLib;
using Xunit;


namespace VCamCOMLib.Tests
{
	public class VCamSDKTests
	{
		/// <summary>
		/// dup and dup2 come from the C library, so Output redirects standard output at descriptor
		/// level and catches writes made straight to descriptor 1, which Console.SetOut alone would
		/// not.
		/// </summary>
		[DllImport("libc")]
		static extern int dup(int fd);
		[DllImport("libc")]
		static extern int dup2(int fd, int fd2);

		/// <summary>
		/// xUnit builds a new instance of the test class for each test, so every test gets its own
		/// camera.
		/// </summary>
		readonly VCamSDK camera = new VCamSDK();

		static string Output(Action call)
		{
			string path = Path.GetTempFileName();
			// Saves a copy of descriptor 1 so it can be put back; the finally restores it even
			// when call throws, so output after a failing call still reaches the console.
			int stdout = dup(1);
			using (FileStream file = File.OpenWrite(path))
			{
				// On Unix the file's handle is its descriptor, and dup2 points descriptor 1 at the
				// temp file for the duration of the call.
				dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
				try { call(); }
				finally { dup2(stdout, 1); }
			}
			// Trim drops the trailing newline so each test compares the bare line.
			return File.ReadAllText(path).Trim();
		}

		[Fact]
		public void SetVCamDeviceNamePassesTheName()
		{
			Assert.Equal("SetVCamDeviceName: \"Test Cam é\"", Output(() => camera.SetVCamDeviceName("Test Cam é")));
		}

		[Fact]
		public void ChangeDefaultFPSPassesTheRate()
		{
			Assert.Equal("ChangeDefaultFPS: 25 fps", Output(() => camera.ChangeDefaultFPS(25)));
		}

		[Fact]
		public void ChangeDefaultVideoSizePassesTheSizeType()
		{
			Assert.Equal("ChangeDefaultVideoSize: size type 3", Output(() => camera.ChangeDefaultVideoSize(3)));
		}

		[Fact]
		public void PlayBufferPassesTheWholeFrame()
		{
			byte[] frame = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
			// Bytes 1 to 12 sum to 78, and 2x2 pixels at three bytes each fill exactly 12, so the
			// sum shows the whole frame was read through the reference to its first byte.
			Assert.Equal("PlayBuffer: 2x2 RGB24 frame, 12 bytes, sum 78", Output(() => camera.PlayBuffer(ref frame[0], 2, 2)));
		}

		[Fact]
		public void PlayBufferExPassesTheFrameAsAVariant()
		{
			Assert.StartsWith("PlayBufferEx: 2x1 RGB24 frame", Output(() => camera.PlayBufferEx(new byte[6], 2, 1)));
		}

		[Fact]
		public void PlayVideoFilePlaysAnExistingFile()
		{
			// GetTempFileName creates the file, so the path exists when it is played.
			string path = Path.GetTempFileName();
			Assert.Equal("PlayVideoFile: playing \"" + path + "\"", Output(() => camera.PlayVideoFile(path)));
		}

		[Fact]
		public void PlayVideoDevicePlaysTheDevice()
		{
			Assert.Equal("PlayVideoDevice: playing device 2", Output(() => camera.PlayVideoDevice(2)));
		}

		[Fact]
		public void StopPlayStopsTheSource()
		{
			// Starting device 0 first gives StopPlay a source to report as stopped.
			camera.PlayVideoDevice(0);
			Assert.Equal("StopPlay: stopped device 0", Output(() => camera.StopPlay()));
		}

		[Fact]
		public void CaptureScreenPassesTheRegion()
		{
			Assert.Equal("CaptureScreen: capturing 320x200 at (-5,7)", Output(() => camera.CaptureScreen(-5, 7, 320, 200)));
		}

		[Fact]
		public void StopCaptureScreenStopsTheCapture()
		{
			camera.CaptureScreen(0, 0, 8, 8);
			Assert.Equal("StopCaptureScreen: stopped", Output(() => camera.StopCaptureScreen()));
		}

		[Fact]
		public void AddOverlayPassesThePlacement()
		{
			Assert.StartsWith("AddOverlay: overlay 1, 2x3 at (4,-6)", Output(() => camera.AddOverlay(new byte[24], 2, 3, 4, -6, 1)));
		}

		[Fact]
		public void AddTextPassesTextFontAndStyle()
		{
			Assert.Equal("AddText: text 2 \"Live\" in Courier 12, style 1, colour FF0000 on 00FF00 (background 3) at (5,6)",
				Output(() => camera.AddText("Live", "Courier", 12, 1, 0xFF0000, 0x00FF00, 5, 6, 3, 2)));
		}

		[Fact]
		public void SetLicenseCodeIsRefusedAndTheCameraKeepsWorking()
		{
			Assert.Throws<COMException>(() => camera.SetLicenseCode("ANY-CODE"));
			// The test passes only if the camera still accepts this call after refusing the code.
			camera.ChangeDefaultFPS(15);
		}

		[Fact]
		public void InputTheDeviceCannotUseThrowsCOMException()
		{
			// The cases are a missing file, a negative device number, and a zero width or height;
			// each is expected to be rejected with a COMException.
			byte[] frame = new byte[3];
			Assert.Throws<COMException>(() => camera.PlayVideoFile(Path.Combine(Path.GetTempPath(), "no-such-video.avi")));
			Assert.Throws<COMException>(() => camera.PlayVideoDevice(-1));
			Assert.Throws<COMException>(() => camera.PlayBuffer(ref frame[0], 0, 1));
			Assert.Throws<COMException>(() => camera.PlayBufferEx(frame, 1, 0));
			Assert.Throws<COMException>(() => camera.CaptureScreen(0, 0, 0, 10));
			Assert.Throws<COMException>(() => camera.AddOverlay(frame, 0, 0, 0, 0, 0));
		}
	}
}
