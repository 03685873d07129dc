/*
 * Saves and loads Unity AudioClip objects for ES2. Write stores a field count, then the clip's
 * name, sample count, channel count, frequency and all sample data. Read takes them back in that
 * same order to rebuild the clip.
 */
using System.ComponentModel;
using UnityEngine;


/// <summary>
/// This class is required in order for ES2 to properly save and load AudioClip objects.
/// DO NOT DELETE.
/// </summary>
[EditorBrowsableAttribute(EditorBrowsableState.Never)]
public sealed class ES2_AudioClip : ES2Type
{
	public ES2_AudioClip() : base(typeof(AudioClip)) { key = 25; }

	public override void Write(object data, ES2Writer writer)
	{		
		AudioClip audioClip = (AudioClip)data;
		// Leading count of the five values that follow, and Read loops this many times.
		writer.writer.Write((byte)5); 

		float[] readData = new float[audioClip.samples*audioClip.channels];
		audioClip.GetData(readData, 0);

		writer.writer.Write(audioClip.name);
		writer.writer.Write(audioClip.samples);
		writer.writer.Write(audioClip.channels);
		writer.writer.Write(audioClip.frequency);
		writer.Write(readData);
	}

	public override object Read(ES2Reader reader)
	{
		AudioClip audioClip = null;
		string clipName = string.Empty;
		int samples = 0, channels = 0, frequency = 0;

		int numProperties = reader.reader.ReadByte();
		for (int i = 0; i < numProperties; ++i)
		{
			switch(i)
			{
				case 0:
				clipName = reader.reader.ReadString();
				break;
				
				case 1:
				samples = reader.reader.ReadInt32();
				break;
				
				case 2:
				channels = reader.reader.ReadInt32();
				break;
				
				case 3:
				frequency = reader.reader.ReadInt32();
				break;
				
				case 4:
				// The clip is only created after all four header values are read, so a count under
				// 5 returns null.
				audioClip = AudioClip.Create(clipName, samples, channels, frequency, false);
				audioClip.SetData(reader.ReadArray<float>(new ES2_float()), 0);
				break;

				default:
					return audioClip;
			}
		}

		return audioClip;
	}
}
