/*
 * Keeps one global performance value, capped by device class. Screen size picks the first matching
 * tier, and width and height must both fall below its limits. Within that tier, graphics and
 * system memory set the cap at 0, 119, 189 or 240, or leave it at 255 or uncapped. SetScreen
 * should run first; until then the defaults 800x480, 1024 and 200 are used.
 */
using UnityEngine;

public class Performance
{
	private static int performanceValue;
	
	private static int width = 800;
	private static int height = 480;
	private static int memory = 1024;
	private static int graphicMemory = 200;
	
	public static void SetScreen(int tWidth,int tHeight)
	{
		width = tWidth;
		height = tHeight;
		memory = SystemInfo.systemMemorySize;
		graphicMemory = SystemInfo.graphicsMemorySize;
	}
	
	public static int getMaxPerformacceValue()
	{
		// Stays 255 when no branch lowers it. For example, 854x480 with 200 graphics memory and
		// 1024 system memory fails every check in its tier.
		int performanceMaxValue = 255;
		
		if(width<=321 && height<241)
		{
			performanceMaxValue = 0;
		}
		else if(width<481 && height<321)
		{
			if(graphicMemory<65)
			{
				performanceMaxValue = 0;
			}
			else
			{
				performanceMaxValue = 119;
			}
		}
		else if(width<900 && height<500)
		{
			if(graphicMemory<65)
			{
				performanceMaxValue = 119;
			}
			else if(graphicMemory<140 || memory<500)
			{
				performanceMaxValue = 189;
			}
			else if(graphicMemory<160 || memory<769)
			{
				performanceMaxValue = 240;
			}
		}
		else if(width<1000 && height<550)
		{
			if(graphicMemory<60 && memory<400)
			{
				performanceMaxValue = 119;
			}
			else if(graphicMemory<60)
			{
				performanceMaxValue = 189;
			}
			else if(graphicMemory<160)
			{
				performanceMaxValue = 240;
			}
		}
		else
		{
			if(graphicMemory<120)
			{
				performanceMaxValue = 189;
			}
			else if(graphicMemory<160)
			{
				performanceMaxValue = 240;
			}
		}
		return performanceMaxValue;
	}
	
	
	/// <summary>
	/// Applies the same tiers as getMaxPerformacceValue. Where that method returns 255, the
	/// requested value is stored unclamped, and the 0 tiers ignore the request entirely.
	/// </summary>
	public static int setPerformanceValue(int ivalue)
	{
		if(width<=321 && height<241)
		{
			performanceValue = 0;
		}
		else if(width<481 && height<321)
		{
			if(graphicMemory<65)
			{
				performanceValue = 0;
			}
			else
			{
				// For example, a request of 150 on a 480x320 screen with 128 graphics memory is
				// stored as 119.
				performanceValue = Mathf.Clamp(ivalue,0,119);
			}
		}
		else if(width<900 && height<500)
		{
			if(graphicMemory<65)
			{
				performanceValue = Mathf.Clamp(ivalue,0,119);
			}
			else if(graphicMemory<140 || memory<500)
			{
				performanceValue = Mathf.Clamp(ivalue,0,189);
			}
			else if(graphicMemory<160 || memory<769 )
			{
				performanceValue = Mathf.Clamp(ivalue,0,240);
			}
			else
			{
				performanceValue = ivalue;
			}
		}
		else if(width<1000 && height<550)
		{
			if(graphicMemory<60 && memory<400)
			{
				performanceValue = Mathf.Clamp(ivalue,0,119);
			}
			else if(graphicMemory<60)
			{
				performanceValue = Mathf.Clamp(ivalue,0,189);
			}
			else if(graphicMemory<160)
			{
				performanceValue = Mathf.Clamp(ivalue,0,240);
			}
			else
			{
				performanceValue = ivalue;
			}
		}
		else
		{
			if(graphicMemory<120)
			{
				performanceValue = Mathf.Clamp(ivalue,0,189);
			}
			else if(graphicMemory<160)
			{
				performanceValue = Mathf.Clamp(ivalue,0,240);
			}
			else
			{
				performanceValue = ivalue;
			}
		}
		
		// Passes the stored, clamped value to Messenger before returning it.
		Messenger.ChangePerformanceValue(performanceValue);
		return performanceValue;
	}
	
	public static int getPerformanceValue()
	{
		return performanceValue;
	}
	

}
