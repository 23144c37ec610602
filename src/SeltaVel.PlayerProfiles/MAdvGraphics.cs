namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's graphics options: ocean, shaders, post effects, reflections and lighting.</summary>
	public class MAdvGraphics : ProfileModule
	{
		public bool ForceCpuOcean;

		public bool RenderShoreFx = true;

		public bool UseBloom = true;

		public bool UseAmbientOcclusion = true;

		public bool ExtraShadows;

		public bool ForceSimpleShaders;

		public bool UseColorPostProcess = true;

		public bool EnableHeadTorch;

		public float GpuWaterVertexDensity = 0.2f;

		public float ClarityFactor = 1f;

		public float BloomIntensityFactor = 1f;

		public float BloomThresholdFactor = 1.3f;

		public float ReflectionProbeIntensity = 2f;

		public float LightIntensityFactor = 2f;

		public float SunIntensityFactor = 2f;

		public ReflectionType WaterReflectionType = ReflectionType.ScreenSpace;

		public ReflectionProbeType ReflectionProbeType = ReflectionProbeType.InfrequetUpdates;

		public EdgeDetectionType EdgeDetection = EdgeDetectionType.Disable;
	}

	/// <summary>How the water reflects its surroundings.</summary>
	public enum ReflectionType
	{
		None,
		ScreenSpace,
		Planar
	}

	/// <summary>How often the reflection probe that shiny blocks reflect is updated.</summary>
	public enum ReflectionProbeType
	{
		None,
		InfrequetUpdates,
		Full
	}

	public enum EdgeDetectionType
	{
		Enable,
		Disable
	}
}
