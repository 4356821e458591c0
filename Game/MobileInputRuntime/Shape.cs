/*
 * Holds a drawable shape as an ordered list of stroke templates plus matching rules; Compile turns
 * the templates into every accepted stroke series. With strictStrokeOrder the strokes keep their
 * order and only their direction may vary. Otherwise every signed permutation from
 * MobileInputUtils is tried, skipping those that need a reversed stroke the template does not
 * offer. Compile must run before ShapeRecognizer reads possibleStrokeSeries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace MobileInputRuntime
{
	[System.Serializable]
	public class Shape : ICloneable
	{
		public string name = "_untitled_";

		public bool allowAnyRotation = true;
		/// <summary>
		/// The largest first-stroke rotation accepted when allowAnyRotation is false;
		/// ShapeRecognizer compares it with the absolute angle.
		/// </summary>
		public float rotationalLimit = 30f;
		public bool strictStrokeOrder = true;
		/// <summary>
		/// ShapeRecognizer divides each stroke error by this value, so a larger weight makes the
		/// shape easier to match.
		/// </summary>
		public float weight = 1f;
		public float multiStrokeAngleErrorThreshold = 30f;
		public float multiStrokeScaleErrorThreshold = 0.5f;
		public float multiStrokePositionErrorThreshold = 0.5f;
		
		public StrokeTemplate[] strokeTemplates = new StrokeTemplate[0];
		public StrokeSeries[] possibleStrokeSeries = null;


		public void Compile( int resolution )
		{
			int strokeCount = strokeTemplates.Length;
			List<StrokeSeries> seriesList = new List<StrokeSeries>();

			if( strictStrokeOrder )
			{
				List<List<Stroke>> combinationHelper = new List<List<Stroke>>();

				for( int strokeIndex = 0; strokeIndex < strokeCount; strokeIndex++ )
				{
					strokeTemplates[strokeIndex].compileStroke( resolution );
					List<Stroke> templates = new List<Stroke>();
					templates.Add( strokeTemplates[strokeIndex].stroke );
					// When uniDirectional is true, both the drawn stroke and its reverse are
					// candidates for this position.
					if( strokeTemplates[strokeIndex].uniDirectional )
						templates.Add( strokeTemplates[strokeIndex].inverseStroke );
					combinationHelper.Add( templates );
				}

				List<List<Stroke>> combinations = MobileInputUtils.Combinations( combinationHelper );

				foreach( List<Stroke> list in combinations )
				{
					StrokeSeries series = new StrokeSeries( list.ToArray() );
					seriesList.Add( series );
				}
			}
			else
			{
				List<Stroke> strokesList = new List<Stroke>();
				Stroke[] uniDirectionalStrokes = new Stroke[strokeCount];

				for( int strokeIndex = 0; strokeIndex < strokeCount; strokeIndex++ )
				{
					strokeTemplates[strokeIndex].compileStroke( resolution );
					strokesList.Add( strokeTemplates[strokeIndex].stroke );
					if( strokeTemplates[strokeIndex].uniDirectional )
						uniDirectionalStrokes[strokeIndex] = strokeTemplates[strokeIndex].inverseStroke;
				}

				// Each entry is a list of signed one-based stroke indexes: 2 means the second
				// stroke as drawn and -2 means its reverse.
				List<List<int>> combinations = MobileInputUtils.PermutationsWithNegative( strokeCount, strokeCount );

				foreach( List<int> combination in combinations )
				{
					List<Stroke> strokes = new List<Stroke>();

					bool isEligable = true;
					foreach( int signedIndex in combination )
					{
						if( signedIndex > 0 )
							strokes.Add( strokesList[signedIndex - 1] );
						else
						{
							int index = -signedIndex - 1;
							if( uniDirectionalStrokes[index] == null )
							{
								isEligable = false;
								break;
							}
							strokes.Add( uniDirectionalStrokes[index] );
						}
					}

					if( isEligable )
						seriesList.Add( new StrokeSeries( strokes.ToArray() ) );
				}
			}

			possibleStrokeSeries = seriesList.ToArray();

			foreach( StrokeSeries series in possibleStrokeSeries )
			{
				// Reference values for the strokes after the first are expressed in units of the
				// first stroke's maxScale, so drawing size cancels out. A first stroke with
				// maxScale 2 and a second with 3 give a scale ratio of 1.5.
				series.referenceAverageScalesRelativeToFirst = new float[series.strokes.Length - 1];
				series.referenceCentroidDiffRelativeToFirst = new Vector2[series.strokes.Length - 1];
				int count = 0;
				foreach( Stroke stroke in series.strokes )
				{
					if( count > 0 )
					{
						series.referenceAverageScalesRelativeToFirst[count - 1] = stroke.maxScale / series.strokes[0].maxScale;
						series.referenceCentroidDiffRelativeToFirst[count - 1] = stroke.centroid - series.strokes[0].centroid;
						series.referenceCentroidDiffRelativeToFirst[count - 1] /= series.strokes[0].maxScale;
					}
					count++;
				}
			}
		}


		public object Clone()
		{
			// MemberwiseClone is shallow, so the clone shares the strokeTemplates and
			// possibleStrokeSeries arrays.
			return MemberwiseClone();
		}
	}
}
