using System;
using System.Runtime.InteropServices;

namespace PelvaLix
{
	/// <summary>
	/// Summary description for Deadband.
	/// </summary>
	public class Deadband
	{
		/// <summary>
		/// CarryMemory persists between calls, so each output depends on the previous one.
		/// </summary>
		private FFwdProperties.BacklashState properties;
		
		public Deadband(double percentBacklash)
		{
			properties.PercentBacklash = percentBacklash;
			properties.CarryMemory = 0.0;
		}

		/// <summary>
		/// Output only moves when the input leaves the band of width PercentBacklash centred on
		/// CarryMemory, then trails it by half the width. Example: width 2, memory 0, input 3 gives
		/// 2; input 1.5 then holds 2.
		/// </summary>
		public double GetActualValue(double setPoint)
		{
			int state=0;
			while (true)
			{
				switch (state)
				{
					case 0: // Initial
						// Only one edge can fire per call, since after moving up the input sits
						// exactly on the upper edge and cannot be below the lower one.
						if (setPoint > properties.CarryMemory + properties.PercentBacklash / 2.0) state=1; else state =5; 
						break;

					case 1: // Set point has risen past the upper edge of the band
						properties.CarryMemory = setPoint - properties.PercentBacklash / 2.0;
						state = 5;
						break;

					case 2: // Check the lower edge of the band
						if (setPoint < properties.CarryMemory - properties.PercentBacklash / 2.0) state=6; else state=7;
						break;

					case 5: // Upper edge done
						state = 2;
						break;

					case 6: // Set point has fallen past the lower edge of the band
						properties.CarryMemory = setPoint + properties.PercentBacklash / 2.0;
						state = 7;
						break;

					case 7: // Output result
						return properties.CarryMemory;

					default:
						state = 0;
						break;
				}
			}
		}

		public double PercentBacklash 
		{
			get {return properties.PercentBacklash;}
			set {properties.PercentBacklash = value;}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct DisturbanceSignal
		{
			internal DisturbanceType Type;
			internal Random Generator;
			internal double Position;
			internal double Step;
			internal double Threshold;
			internal bool Rising;
		}

	}
}
