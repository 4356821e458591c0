/*
 * Builds a Stroke from touch positions and, when a touch ends, matches it against every compiled
 * stroke series of every shape. A multi-stroke shape is matched one stroke per finished touch.
 * Each series keeps how many strokes it has accepted and a running error, and it is reset when a
 * stroke fails any test or more than two seconds pass between strokes. Among the series completed
 * by this stroke, the one with the lowest average error fires ShapeRecognized, after which all
 * series are reset.
 */
using System;
using UnityEngine;

namespace MobileInputRuntime
{
	[GestureOrder( 800 )]
	[GestureCategory( GESTURE_CATEGORY_NAMES.SHAPE )]
	[GestureDescription("Fires when a particular shape from its shapes list is recognized.")]
	public class ShapeRecognizer : DiscreteGestureRecognizer<ShapeRecognized>
	{
		private TouchInfo touch;
		private Vector2 diff;
		private int tempDirection;

		/// <summary>
		/// Only one stroke is built at a time; a Began from any touch replaces it.
		/// </summary>
		private Stroke currentStroke;

		
		[HideInInspector]
		public int resolution = 30;
		
		[HideInInspector]
		public float similarityTolerance = 0.6f;

		[HideInInspector]
		public Shape[] shapes = new Shape[0];


		public string[] shapeNames
		{
			get
			{
				string[] names = new string[shapes.Length];
				int count = 0;
				foreach( Shape shape in shapes )
				{
					names[count] = shape.name;
					count++;
				}
				return names;
			}
		}


		public override void UpdateGestureRecognizer()
		{
			count = MobileInput.touchCount;
			for( i = 0; i < count; i++ )
			{
				touch = MobileInput.touches[i];
				switch( touch.phase )
				{
					#region Began
					case TouchPhase.Began:
					{
						currentStroke = new Stroke();
						currentStroke.AddPoint( touch.position );
						break;
					}
					#endregion
					#region Moved
					case TouchPhase.Moved:
					{
						if( !touch.isRoughlyStationary )
							currentStroke.AddPoint( touch.position );
						break;
					}
					#endregion
					#region Ended
					case TouchPhase.Ended:
					{
						// A stroke with fewer than three raw points is never matched, and the
						// method returns at once.
						if( currentStroke.rawPointsList.Count < 3 )
							return;

						currentStroke.End( resolution );

						Shape mostMatchedShape = null;
						StrokeSeries mostMatchedStrokeSeries = null;
						float minError = float.MaxValue;
						
						int shapeCount = shapes.Length;
						for( int shapeIndex = 0; shapeIndex < shapeCount; shapeIndex++ )
						{
							Shape shape = shapes[shapeIndex];
							
							int possibleStrokeSeriesCount = shape.possibleStrokeSeries.Length;
							for( int seriesIndex = 0; seriesIndex < possibleStrokeSeriesCount; seriesIndex++ )
							{
								StrokeSeries strokeSeries = shape.possibleStrokeSeries[seriesIndex];

								// A reset series has lastRecognizedStrokeRealtime at
								// float.MaxValue, so the difference is negative and only a series
								// already in progress can time out.
								if( MobileInput.realtimeSinceStartup - strokeSeries.lastRecognizedStrokeRealtime > 2f )
									strokeSeries.ResetProgress();

								// The template compared is the next stroke the series expects.
								Stroke strokeTemplate = strokeSeries.strokes[strokeSeries.recognizedStrokeCount];

								float currentError = strokeTemplate.CompareWith( currentStroke ) / shape.weight;
								if( currentError < similarityTolerance )
								{
									// This is the difference between the drawn orientation and the
									// template orientation. For the first stroke it becomes the
									// reference that later strokes are checked against.
									float angle = ( currentStroke.compileAngle - strokeTemplate.compileAngle ) * Mathf.Rad2Deg;
									angle = MobileInputUtils.GetNormalizedAngleDegree( angle );

									if( strokeSeries.recognizedStrokeCount == 0 )
									{
										if( !shape.allowAnyRotation && Mathf.Abs( angle ) > shape.rotationalLimit )
										{
											strokeSeries.ResetProgress();
											continue;
										}
										else
											strokeSeries.firstStrokeAngle = angle;
									}
									else
									{
										// Later strokes must stay within
										// multiStrokeAngleErrorThreshold of the first stroke's
										// orientation. Every 30 degrees of accepted deviation adds
										// 0.3 to totalDistance, so 15 degrees adds 0.15.
										float angleDelta = Mathf.Abs( MobileInputUtils.GetNormalizedAngleDegree( angle - strokeSeries.firstStrokeAngle ) );
										if( angleDelta > shape.multiStrokeAngleErrorThreshold )
										{
											strokeSeries.ResetProgress();
											continue;
										}
										else
											strokeSeries.totalDistance += ( angleDelta / 30f ) * 0.3f;
									}

									float scaleError = 0f;
									if( strokeSeries.recognizedStrokeCount > 0 )
									{
										// The size of this stroke relative to the first accepted
										// stroke is compared with the same ratio in the template;
										// the resulting scale error adds 0.3 times its value to
										// the running error.
										float averageScale = currentStroke.maxScale / strokeSeries.recognizedStrokes[0].maxScale;
										float scaleDelta = averageScale / strokeSeries.referenceAverageScalesRelativeToFirst[strokeSeries.recognizedStrokeCount - 1]; // 2 / 1.5 = 1.33    1.5 / 2 = 0.75
										if( scaleDelta < 1f )
											scaleDelta = 1f / scaleDelta;
										scaleError = scaleDelta - 1f;
									}

									if( scaleError > shape.multiStrokeScaleErrorThreshold )
									{
										strokeSeries.ResetProgress();
										continue;
									}
									else
										strokeSeries.totalDistance += scaleError * 0.3f;

									float multiStrokePositionError = 0f;
									if( strokeSeries.recognizedStrokeCount > 0 )
									{
										Vector2 multiStrokeCentroidDiff = currentStroke.centroid - strokeSeries.recognizedStrokes[0].centroid;
										multiStrokeCentroidDiff /= strokeSeries.recognizedStrokes[0].maxScale;

										// The centroid offset is rotated by minus the first
										// stroke's angle to undo the drawing's rotation. It is
										// then compared with the template offset, both in units of
										// the first stroke's maxScale.
										float fsa = -strokeSeries.firstStrokeAngle * Mathf.Deg2Rad;
										float sinTemp = Mathf.Sin( fsa );
										float cosTemp = Mathf.Cos( fsa );

										float x = multiStrokeCentroidDiff.x * cosTemp - multiStrokeCentroidDiff.y * sinTemp;
										multiStrokeCentroidDiff.y = multiStrokeCentroidDiff.x * sinTemp + multiStrokeCentroidDiff.y * cosTemp;
										multiStrokeCentroidDiff.x = x;

										multiStrokePositionError = ( multiStrokeCentroidDiff - strokeSeries.referenceCentroidDiffRelativeToFirst[strokeSeries.recognizedStrokeCount - 1] ).magnitude;
									}

									if( multiStrokePositionError > shape.multiStrokePositionErrorThreshold )
									{
										strokeSeries.ResetProgress();
										continue;
									}
									else
										strokeSeries.totalDistance += multiStrokePositionError * 0.3f;

									// If all the strokes in this StrokeSeries are recognized, we can declare this shape as recognized.
									if( strokeSeries.recognizedStrokeCount == strokeSeries.strokes.Length - 1 )
									{
										strokeSeries.totalDistance += currentError;
										strokeSeries.recognizedStrokes[strokeSeries.recognizedStrokeCount] = currentStroke;
										strokeSeries.recognizedStrokeCount++;

										// The final error is the average, per accepted stroke, of
										// the accumulated shape, angle, scale and position error.
										currentError = strokeSeries.totalDistance / strokeSeries.recognizedStrokeCount;

										if( currentError < minError )
										{
											minError = currentError;
											mostMatchedShape = shape;
											mostMatchedStrokeSeries = strokeSeries;
										}
									}
									else
									{
										strokeSeries.totalDistance += currentError;
										strokeSeries.recognizedStrokes[strokeSeries.recognizedStrokeCount] = currentStroke;
										strokeSeries.recognizedStrokeCount++;
										// Only intermediate strokes refresh the timestamp that
										// drives the two-second timeout.
										strokeSeries.lastRecognizedStrokeRealtime = MobileInput.realtimeSinceStartup;
									}
								}
								else
									strokeSeries.ResetProgress();
							}
						}

						if( mostMatchedShape != null )
						{
							gesture.name = mostMatchedShape.name;
							// Similarity runs from 1 at zero error down to 0 at the tolerance: a
							// tolerance of 0.6 and a minError of 0.15 give 0.75.
							gesture.similarity = ( similarityTolerance - minError ) / similarityTolerance;
							gesture.position = currentStroke.centroid;
							gesture.touch = touch;

							gesture.directionAngle = mostMatchedStrokeSeries.firstStrokeAngle;
							gesture.directionRight = MobileInputUtils.Rotate( Vector2.right, gesture.directionAngle );
							gesture.directionUp = MobileInputUtils.Rotate( Vector2.up, gesture.directionAngle );
							gesture.rect = mostMatchedStrokeSeries.GetRecognizedBoundingRect();

							FireRecognized();

							// Reset the progress of each stroke series for shapes
							for( int shapeIndex = 0; shapeIndex < shapeCount; shapeIndex++ )
							{
								Shape shape = shapes[shapeIndex];
								
								int possibleStrokeSeriesCount = shape.possibleStrokeSeries.Length;
								for( int seriesIndex = 0; seriesIndex < possibleStrokeSeriesCount; seriesIndex++ )
									shape.possibleStrokeSeries[seriesIndex].ResetProgress();
							}
						}

						break;
					}
					#endregion
				}
			}

			touch = null;
		}
	}


	public class ShapeRecognized : DiscreteGesture
	{
		public string name;
		public float similarity;
		public Vector2 directionRight;
		public Vector2 directionUp;
		public float directionAngle;
		public Rect rect;
	}
}
