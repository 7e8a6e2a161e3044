/*
 * Draws a vertically scrolling backdrop as two stacked copies that wrap around, tinted by a color
 * that can pulse and fade. Over it goes a cloud layer whose tint, alpha and size change in timed
 * phases, and a side image chosen by screen mode. Draw is the per-frame entry: it runs settings
 * once, rebuilds the rectangles, advances the scroll offsets, draws the chosen textures in one
 * sprite batch, and steps the timers that set FadeToggle for Fade. Draw sets the RGB of RoadColor
 * and Fade sets only its alpha. DrawSides uses LeftSide, which Draw assigns, so Draw should run at
 * least once before it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace PesterOuya
{
	public class Road
	{
		// Bools
		public bool ColorBounce = true;
		public bool IsKeyBoard = false;

		// Int
		public int BackgroundSelecter = 5;
		public int CarSpeed = 3;
		/// <summary>
		/// Filled by settings with seven starting offsets.
		/// </summary>
		public int[] CentreAdd = new int[7];
		public int ScreenMode = 3;

		// Texture2D
		public Texture2D MainCity;
		public Texture2D CloudSky;
		public Texture2D TheClouds;
		public Texture2D Blood;
		public bool PowerOn = false;
		public Texture2D Neon;
		public Texture2D RoadTexture;
		public Texture2D SeaTexture;
		public Texture2D MoonTexture;
		public Texture2D CityTexture;
		public Texture2D RockTexture;
		public Texture2D LightTexture;
		public Texture2D Block;
		public Texture2D CloudTexture;
		public Texture2D Side1;
		public Texture2D Side2;
		public Texture2D Side3;
		public Texture2D Side4;
		public Texture2D Side1Key;
		public Texture2D Side2Key;
		public Texture2D Side3Key;
		public Texture2D Side4Key;
		public Texture2D NeonOver;

		// Rectangle
		public Rectangle LeftSide;
		public Rectangle RightSide;
		public Rectangle BackGround;
		public Rectangle BackGround2;
		public Rectangle Cloud;
		public Rectangle Cloud2;
		public Rectangle CentreLine;

		// Bool
		public bool Switch = true;

		// Colors
		public Color RoadColor = new Color(170,0,70,255);

		// Int
		public int tick;
		public int Scroll;
		/// <summary>
		/// Starts one screen below the first copy; on the first Draw call it passes 800 and wraps
		/// to -800.
		/// </summary>
		public int Scroll2 = 800;
		public int CloudScroll;
		public int CloudScroll2 = -800;
		public int BackGroundSpeed = 20;
		public int BackGroundTime;
		public int BackGroundSelect;
		// Bool
		public bool FadeToggle = true;
		public bool ShowClouds = true;

		// Int
		public int CloudTick;

		public Color CloudColor = new Color(255,255,255,255);
		public int CloudWidth = 800;
		public int CloudHeight = 800;

		// Bools
		public bool trophy2Unlock = false;


		// Draws the scrolling background and clouds
		public void Draw (SpriteBatch RoadBatch)
		{
			// With PowerOn, each call steps R, G and B together by 50, clamped to 0..255, and
			// reverses at the ends. From the initial B of 70 it climbs 120, 170, 220, 255, then
			// falls 205, 155, 105, 55, 5 and climbs again. Without PowerOn the tint is white, at
			// whatever alpha Fade left.
			if (PowerOn) {
				if (ColorBounce) {
					RoadColor.B = (byte)MathHelper.Min(RoadColor.B + 50, 255);
					RoadColor.R = (byte)MathHelper.Min(RoadColor.R + 50, 255);
					RoadColor.G = (byte)MathHelper.Min(RoadColor.G + 50, 255);
				}
				if (!ColorBounce) {
					RoadColor.B = (byte)MathHelper.Max(RoadColor.B - 50, 0);
					RoadColor.R = (byte)MathHelper.Max(RoadColor.R - 50, 0);
					RoadColor.G = (byte)MathHelper.Max(RoadColor.G - 50, 0);
				}
				if (RoadColor.B > 250) {
					ColorBounce = false;
				}
				if (RoadColor.B < 11) {
					ColorBounce = true;
				}
			} else {
				RoadColor.B = 255;
				RoadColor.R = 255;
				RoadColor.G = 255;
			}

			// settings runs on the first call only, because it clears Switch.
			if(Switch)
			{
				settings ();
			}

			BackGroundTime++;

			// These rectangles are built before the offsets advance below, so each call draws the
			// positions from the previous step. The cloud rectangles also use the width and height
			// left by the last call.
			LeftSide = new Rectangle (0, 0, 640, 480);
			RightSide = new Rectangle (460, 0, 180, 480);

			BackGround = new Rectangle (0, Scroll, 802, 780);

			BackGround2 = new Rectangle (0, Scroll2, 802, 820);

			Cloud = new Rectangle (0, CloudScroll, CloudWidth, CloudHeight);
			Cloud2 = new Rectangle (0, CloudScroll2, CloudWidth, CloudHeight);

			// Deferred sorting draws in call order, so later textures here cover earlier ones.
			// Non-premultiplied blending lets the alpha in RoadColor and CloudColor fade plain
			// color textures.
			RoadBatch.Begin (SpriteSortMode.Deferred, BlendState.NonPremultiplied);

			Scroll += BackGroundSpeed ;
			Scroll2 += BackGroundSpeed ;
			// Each offset runs from -800 up to 800 and then jumps back, a 1600 pixel cycle; at
			// speed 20 that is 80 calls per loop.
			if(Scroll >= 800)
			{
				Scroll = -800;
			}
			if(Scroll2 >= 800)
			{
				Scroll2 = -800;
			}
			// Cloud offsets are wrapped here but advanced by 10 only after the cloud phase checks
			// below.
			if(CloudScroll >= 800)
			{
				CloudScroll = -800;
			}
			if(CloudScroll2 >= 800)
			{
				CloudScroll2 = -800;
			}

			// Draws Texture

			//WATER
			if (BackgroundSelecter == 1) {
				// BackgroundSelecter picks the base layer from 1 to 7; any other value leaves it
				// undrawn.
				RoadBatch.Draw (SeaTexture, BackGround, RoadColor);
				RoadBatch.Draw (SeaTexture, BackGround2, RoadColor);
			}
			// Moon
			if (BackgroundSelecter == 2) {
				RoadBatch.Draw (MoonTexture, BackGround, RoadColor);
				RoadBatch.Draw (MoonTexture, BackGround2, RoadColor);
			}
			// Blood Moon
			if (BackgroundSelecter == 3) {
				// For selecters 3 to 7 the cloud height is set back to 850 on each call, after the
				// cloud rectangle was built, so it takes effect on the next call unless a cloud
				// phase below changes it first.
				CloudHeight = 850;
				RoadBatch.Draw (RoadTexture, BackGround, RoadColor);
				RoadBatch.Draw (RoadTexture, BackGround2, RoadColor);
			}
			// Lighthouse
			if (BackgroundSelecter == 4) {
				CloudHeight = 850;
				RoadBatch.Draw (LightTexture, BackGround, RoadColor);
				RoadBatch.Draw (LightTexture, BackGround2, RoadColor);
			}


			if (BackgroundSelecter == 5) {
				CloudHeight = 850;
				RoadBatch.Draw (Neon, BackGround, RoadColor);
				RoadBatch.Draw (Neon, BackGround2, RoadColor);
			}
			// MainCity
			if (BackgroundSelecter == 6) {
				CloudHeight = 850;
				RoadBatch.Draw (MainCity, BackGround, RoadColor);
				RoadBatch.Draw (MainCity, BackGround2, RoadColor);
			}
			// Sky
			if (BackgroundSelecter == 7) {
				CloudHeight = 850;
				RoadBatch.Draw (CloudSky, BackGround, RoadColor);
				RoadBatch.Draw (CloudSky, BackGround2, RoadColor);
			}

			//Road
			if (BackGroundSelect == 2) {
				// BackGroundSelect draws a second layer over the first; only the values 2, 4 and 8
				// draw anything.
				RoadBatch.Draw (RoadTexture, BackGround, RoadColor);
				RoadBatch.Draw (RoadTexture, BackGround2, RoadColor);
			}
			// city
			if (BackGroundSelect == 4) {
				RoadBatch.Draw (CityTexture, BackGround, RoadColor);
				RoadBatch.Draw (CityTexture, BackGround2, RoadColor);
			}
			//moon
			if (BackGroundSelect == 8) {
				RoadBatch.Draw (MoonTexture, BackGround, RoadColor);
				RoadBatch.Draw (MoonTexture, BackGround2, RoadColor);
			}


			// This Acts as the master Background timer

			if (BackGroundTime > 1510) {
				// Passing 1510 restarts the timer and sets FadeToggle, so Fade begins darkening
				// the backdrop about every 1511 calls.
				BackGroundTime = 0;
				FadeToggle = true;
			}

			// All Cloud settings
			if (CloudTick > 2500 && CloudTick < 3000) {
				// Phase one turns the clouds grey at 650 by 850 and raises alpha by one per call,
				// but only while alpha is under 200. Since alpha starts at 255, this phase acts
				// only after an earlier fade has lowered it.
				if (CloudColor.A < 200) {
					CloudColor.R = 180;
					CloudColor.B = 180;
					CloudColor.G = 180;

					CloudWidth = 650;
					CloudHeight = 850;

					CloudColor.A += 1;
				}
			}
			// Each fade phase lowers alpha by one per call and stops at 0: at most 149 calls here
			// and 249 in the later phase.
			if (CloudTick > 3450 && CloudTick < 3600) {
				if (CloudColor.A > 0) {
					CloudColor.A -= 1;
				}
			}

			// Phase two tints the clouds green at 600 by 800 and raises alpha toward 255.
			if (CloudTick > 5100 && CloudTick < 5175) {
				if (CloudColor.A < 255) {
					CloudColor.A += 1;
					CloudColor.B = 0;
					CloudColor.R = 0;
					CloudColor.G = 255;
					CloudHeight = 800;
					CloudWidth = 600;
				}
			}
			if (CloudTick > 5500 && CloudTick < 5750) {
				if (CloudColor.A > 0) {
					CloudColor.A -= 1;
				}
			}

			// At 6387 the cycle restarts: the clouds return to opaque white at 800 by 600, and the
			// offsets return to 0 and 800.
			if (CloudTick == 6387) {
				CloudTick = 0;
				ShowClouds = false;

				CloudColor.A = 255;
				CloudColor.R = 255;
				CloudColor.B = 255;
				CloudColor.G = 255;
				CloudHeight = 600;
				CloudWidth = 800;
				CloudScroll = 0;
				CloudScroll2 = 800;
			}

			CloudScroll += 10;
			CloudScroll2 += 10;

			//WATER
			if (BackgroundSelecter == 1) {
				// The cloud texture also follows BackgroundSelecter; the values 2 and 7 draw no
				// clouds.
				RoadBatch.Draw (CloudTexture, Cloud, CloudColor);
				RoadBatch.Draw (CloudTexture, Cloud2, CloudColor);
			}
			// Blood Moon
			if (BackgroundSelecter == 3) {
				RoadBatch.Draw (Blood, Cloud, CloudColor);
				RoadBatch.Draw (Blood, Cloud2, CloudColor);
			}
			// Lighthouse
			if (BackgroundSelecter == 4) {
				RoadBatch.Draw (TheClouds, Cloud, CloudColor);
				RoadBatch.Draw (TheClouds, Cloud2, CloudColor);
			}
			// Neon
			if (BackgroundSelecter == 5) {
				RoadBatch.Draw (NeonOver, Cloud, CloudColor);
				RoadBatch.Draw (NeonOver, Cloud2, CloudColor);
			}
			// MainCity
			if (BackgroundSelecter == 6) {
				RoadBatch.Draw (TheClouds, Cloud, CloudColor);
				RoadBatch.Draw (TheClouds, Cloud2, CloudColor);
			}
			// ShowClouds turns true once both timers pass 250; the reset at 6387 clears it.
			if (BackGroundTime > 250 && CloudTick > 250){
						
				ShowClouds = true;
						
			}

			RoadBatch.End ();

			// Checked after the batch ends: passing 8 sets trophy2Unlock and restarts
			// BackGroundSelect at -1.
			if (BackGroundSelect > 8) {
				trophy2Unlock = true;
				BackGroundSelect = -1;
			}
		}

		// fades between black and color of background
		public void Fade()
		{
			if(FadeToggle)
			{
				// Alpha drops by one per call and stops at 0 before it can go below zero. Fading
				// back in then adds one per call, up to 255.
				RoadColor.A -= 1;

				// When alpha reaches 0, FadeToggle clears and the check below adds one back in the
				// same call. After a fade the alpha therefore reads 1 and then climbs one per call
				// to 255, taking about 255 calls each way.
				if(RoadColor.A < 1)
				{
					FadeToggle = false;
				}
			}
			if(!FadeToggle && RoadColor.A < 255)
			{
				RoadColor.A += 1;
			}
		}

		// Establishes where Centre Trail starts
		public void settings()
		{
			int i = 0;
			int j = 0;

			do
			{
				// Each of the seven slots gets 100 more than the one before it: 0, 100, and so on
				// up to 600.
				CentreAdd[i] = j ;
				i++;
				j += 100;

			} while(i < 7);

			Switch = false;
		}

		// Draw the grass on the side of the screen.
		public void DrawSides(SpriteBatch spritebatch)
		{

			// LeftSide is assigned by Draw; before Draw has run it is an empty rectangle, so
			// nothing shows.
			spritebatch.Begin();
			if (IsKeyBoard) {
				// ScreenMode 1 to 4 picks the side image, using the keyboard textures when
				// IsKeyBoard is set; any other value leaves the batch empty.
				if (ScreenMode == 1) {
					spritebatch.Draw (Side1Key, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 2) {
					spritebatch.Draw (Side2Key, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 3) {
					spritebatch.Draw (Side4Key, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 4) {
					spritebatch.Draw (Side3, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
			} else {
				if (ScreenMode == 1) {
					spritebatch.Draw (Side1, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 2) {
					spritebatch.Draw (Side2, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 3) {
					spritebatch.Draw (Side4, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
				if (ScreenMode == 4) {
					spritebatch.Draw (Side3, LeftSide, Microsoft.Xna.Framework.Color.White);
				}
			}
			spritebatch.End();
		}

	}
}
