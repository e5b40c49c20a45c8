/*
 * Builds and edits field boundary polygons. KML polygons become closed rings of BoundaryPoint,
 * each holding a geographic position (lat/lon) and a projected integer position (iX/iY). Vertices
 * are shifted sideways by their signed iOffset, and vertices whose shifted edges swing away from
 * the original edge are pruned. Areas can also be cut out of existing boundaries with
 * NetTopologySuite. PostProcessingPoints calls checkOffsets to find a vertex to drop, removes it,
 * and reruns CalculateOffset on the two vertices beside the gap until a full pass finds nothing.
 * The geometry helpers build NTS polygons from offsetLon/offsetLat and turn result shells back
 * into new BoundaryPoints.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.ViewModel;
using Mitevex.Core.KML;
using NetTopologySuite.Geometries;
using System.Linq;

namespace Mitevex.Core
{
	public class FieldBoundaryUtils
	{
		#region Calculate Offset
		/// <summary>
		/// Computes the shifted position of mCurrPoint from its signed iOffset and its neighbours,
		/// and stores it in iOffsetX/iOffsetY. An interior vertex moves along the bisector of its
		/// two edges; an end vertex with one neighbour moves perpendicular to its single edge.
		/// </summary>
		public static bool CalculateOffset(BoundaryPoint mPrevPoint, BoundaryPoint mCurrPoint, BoundaryPoint mNextPoint, bool bInCorrectOffset)
		{
			double dAngle = 0;
			double offsetValue = 0;
			double dOffsets = 0;
			VertexOffset vertexOffset = VertexOffset.OFFSET_NONE;
			PolarCoord polarCoord = null;
			bool isCalcDone = false;

			// A current point with no neighbours at all cannot give a direction, so it returns
			// false without writing the offset fields.
			if ((null == mPrevPoint && null == mNextPoint) || null == mCurrPoint)
				return false;

			CPoint cNewPoint;
			CPoint cPrevPoint;
			CPoint cPostPoint;

			CPoint cRefPoint = new CPoint(mCurrPoint.iX, mCurrPoint.iY);
			dOffsets = mCurrPoint.iOffset;

			// A positive iOffset selects the right side and a negative one the left; dOffsets
			// keeps only the magnitude, and the sign is applied again later.
			if (mCurrPoint.iOffset != 0)
			{
				vertexOffset = VertexOffset.OFFSET_RIGHT;
				if (mCurrPoint.iOffset < 0)
				{
					vertexOffset = VertexOffset.OFFSET_LEFT;
					dOffsets = -dOffsets;
				}
			}

			if (dOffsets != 0)
			{
				if (vertexOffset == VertexOffset.OFFSET_LEFT || vertexOffset == VertexOffset.OFFSET_RIGHT)
				{
					// Only one neighbour exists, so the direction comes from the single edge,
					// always taken from the earlier point towards the later one.
					if (null == mPrevPoint || null == mNextPoint)
					{
						if (null == mPrevPoint)
						{
							cNewPoint = new CPoint(mCurrPoint.iX, mCurrPoint.iY);
							cPostPoint = new CPoint(mNextPoint.iX, mNextPoint.iY);
						}
						else
						{
							cPostPoint = new CPoint(mCurrPoint.iX, mCurrPoint.iY);
							cNewPoint = new CPoint(mPrevPoint.iX, mPrevPoint.iY);
						}
						CPoint line = new CPoint(cPostPoint.iX - cNewPoint.iX,
							cPostPoint.iY - cNewPoint.iY);
						// The Y component is negated before the polar conversion, so angles are
						// measured with Y reversed relative to iY.
						line.iY = -line.iY;

						polarCoord = new PolarCoord(line);
						// Subtracting 90 degrees turns the edge direction clockwise to its
						// right-hand normal, wrapped back into 0..2π. For example, an edge
						// pointing at 90 degrees gives a shift at 0 degrees.
						dAngle = polarCoord.dAngle - Math.PI / 2;
						if (dAngle < 0)
							dAngle += 2 * Math.PI;
						offsetValue = dOffsets;
					}
					else
					{
						// Marks the two-neighbour case; only this case gets the edge-angle check
						// on return.
						isCalcDone = true;
						cNewPoint = new CPoint(mCurrPoint.iX, mCurrPoint.iY);
						cPrevPoint = new CPoint(mPrevPoint.iX, mPrevPoint.iY);
						cPostPoint = new CPoint(mNextPoint.iX, mNextPoint.iY);

						CPoint preLine = new CPoint(cPrevPoint.iX - cNewPoint.iX,
							cPrevPoint.iY - cNewPoint.iY);
						CPoint postLine = new CPoint(cPostPoint.iX - cNewPoint.iX,
							cPostPoint.iY - cNewPoint.iY);
						preLine.iY = -preLine.iY;
						postLine.iY = -postLine.iY;

						polarCoord = new PolarCoord(preLine);
						PolarCoord postPolarCoord = new PolarCoord(postLine);
						// The mean of the angles towards both neighbours lies on the corner's
						// bisector. When the previous edge's angle is above that mean, adding π
						// flips it to the opposite bisector, so the side stays consistent whatever
						// the angle order.
						dAngle = (polarCoord.dAngle + postPolarCoord.dAngle) / 2;

						if (polarCoord.dAngle > dAngle)
							dAngle = dAngle + Math.PI;
						// This is the miter length: the shift along the bisector that keeps both
						// offset edges at distance dOffsets. For a right-angle corner,
						// |difference| is π/2, so (π − π/2)/2 = π/4, and 10 / cos(π/4) ≈ 14.14.
						offsetValue = dOffsets / Math.Cos((Math.PI - Math.Abs(polarCoord.dAngle - postPolarCoord.dAngle)) / 2);

						// Sharp corners make the cosine small and the miter very long, so it is
						// clamped to three times the offset. A 10 degree corner gives 10 /
						// cos(85°) ≈ 115, which is cut to 30.
						if (offsetValue > 3 * dOffsets)
							offsetValue = 3 * dOffsets;
						else if (offsetValue < 3 * -dOffsets)
							offsetValue = 3 * -dOffsets;
					}
					// A left offset is a move in the opposite direction along the same angle.
					if (vertexOffset == VertexOffset.OFFSET_LEFT)
						offsetValue = -offsetValue;
					// The shift is split into east and north components and applied in map units
					// through GeoUtils, starting from the unshifted position.
					double offsetDistance = offsetValue * Math.Cos(dAngle);
					double dMoveDistanceForNorth = offsetValue * Math.Sin(dAngle);
					int noffX = GeoUtils.MoveEast(cRefPoint, offsetDistance);
					int noffY = GeoUtils.MoveNorth(cRefPoint, dMoveDistanceForNorth);
					cRefPoint.iX = noffX;
					cRefPoint.iY = noffY;
				}
			}
			// Always written, so a zero offset leaves iOffsetX/iOffsetY equal to iX/iY.
			mCurrPoint.iOffsetX = cRefPoint.iX;
			mCurrPoint.iOffsetY = cRefPoint.iY;

			// With bInCorrectOffset the result is always true. Otherwise only an interior vertex
			// can return true, and then only when checkForParallelism reports that the edge to the
			// previous point turned by 15 degrees or more.
			if (isCalcDone && !bInCorrectOffset)
				return checkForParallelism(mCurrPoint, mPrevPoint);
			else if (bInCorrectOffset)
				return true;
			else
				return false;

		}
		#endregion

		#region Get Incompleted Polygon
		/// <summary>
		/// Returns the first polygon that has an open ring: one point, or first and last points
		/// that differ in offsetLat or offsetLon. If none is found, it returns a new, empty
		/// BoundaryPolygon.
		/// </summary>
		public static BoundaryPolygon GetIncompletedBoundaryPolygon(List<BoundaryPolygon> BoundaryPolygonList)
		{
			BoundaryPolygon OutputPolygon = new BoundaryPolygon();
			foreach (BoundaryPolygon BndryPoly in BoundaryPolygonList)
			{
				List<BoundaryPoint> OuterPoints = BndryPoly.OuterPolygonPoints;
				if (OuterPoints != null && OuterPoints.Count > 0)
				{
					BoundaryPoint FirstPoint = OuterPoints[0];
					BoundaryPoint LastPoint = OuterPoints[OuterPoints.Count - 1];
					if (OuterPoints.Count == 1)
					{
						OutputPolygon = BndryPoly;
						break;
					}
					else if (!FirstPoint.offsetLat.Equals(LastPoint.offsetLat) ||
						!FirstPoint.offsetLon.Equals(LastPoint.offsetLon))
					{
						OutputPolygon = BndryPoly;
						break;
					}
				}
				#region Check internal polygons
				// Inner rings are checked only while no result has been found yet. Their break
				// leaves only the inner loop, so later polygons are still scanned, and an open
				// outer ring found later replaces the result.
				if (OutputPolygon.OuterPolygonPoints.Count == 0)
				{
					foreach (List<BoundaryPoint> InnerPolygon in BndryPoly.InnerPolygonList)
					{
						if (InnerPolygon != null && InnerPolygon.Count > 0)
						{
							BoundaryPoint FirstPoint = InnerPolygon[0];
							BoundaryPoint LastPoint = InnerPolygon[InnerPolygon.Count - 1];
							if (InnerPolygon.Count == 1)
							{
								OutputPolygon = BndryPoly;
								break;
							}
							else if (!FirstPoint.offsetLat.Equals(LastPoint.offsetLat) ||
								!FirstPoint.offsetLon.Equals(LastPoint.offsetLon))
							{
								OutputPolygon = BndryPoly;
								break;
							}
						}
					}
				}
				#endregion
			}

			return OutputPolygon;
		}
		#endregion

		#region Delete Kml data values
		/// <summary>
		/// Deletes every stored layer of type "boundary" for the field and crop year, compared in
		/// lower case; layers of other types are kept.
		/// </summary>
		public static void DeleteKmlForField(int fieldId, int cropYear)
		{
			List<GeoFileLayerViewModel> databaseFileList =
					GeoFileLayerViewModel.GetLayersKmlLayers(fieldId, cropYear);
			foreach (GeoFileLayerViewModel geoFileLayer in databaseFileList)
			{
				if (geoFileLayer.Type.ToLower() == "boundary")
				{
					geoFileLayer.Delete();
				}
			}
		}
		#endregion

		#region Get kml boundary data
		/// <summary>
		/// Converts each KML polygon into a BoundaryPolygon with colours, one outer ring and its
		/// inner rings. Every point starts with zero offset, and its offset position equals its
		/// real position.
		/// </summary>
		public static List<BoundaryPolygon> GetKMLBoundaryData(KmlObject kml)
		{
			List<BoundaryPolygon> BoundaryPolygonList = new List<BoundaryPolygon>();
			foreach (KmlBoundary boundary in kml.polygons)
			{
				//get outer points
				BoundaryPolygon polygon = new BoundaryPolygon();
				polygon.LineColor = boundary.LineColor;
				polygon.FillColor = boundary.FillColor;


				foreach (KmlCoordinate coord in boundary.OuterBoundary.Coordinates)
				{
					BoundaryPoint boundaryPoint = new BoundaryPoint();
					// Projected integer coordinates are truncated by the int cast, while lat/lon
					// keep full precision.
					boundaryPoint.iX = (int)GeoUtils.lonToX(coord.Longitude);
					boundaryPoint.iY = (int)GeoUtils.latToY(coord.Latitude);
					boundaryPoint.lat = coord.Latitude;
					boundaryPoint.lon = coord.Longitude;
					boundaryPoint.iOffset = 0;
					boundaryPoint.iOffsetX = boundaryPoint.iX;
					boundaryPoint.iOffsetY = boundaryPoint.iY;
					boundaryPoint.offsetLat = coord.Latitude;
					boundaryPoint.offsetLon = coord.Longitude;
					polygon.OuterPolygonPoints.Add(boundaryPoint);
				}
				// The ring is closed by appending the first BoundaryPoint object itself, so the
				// first and last entries are the same instance. This assumes at least one
				// coordinate; an empty outer boundary makes the [0] index throw.
				polygon.OuterPolygonPoints.Add(polygon.OuterPolygonPoints[0]);
				polygon.InnerPolygonList = new List<List<BoundaryPoint>>(boundary.InnerBoundary.Count);
				//Get inner points
				for (int c = 0; c < boundary.InnerBoundary.Count; c++)
				{
					KmlPolygon polygon1 = boundary.InnerBoundary[c];
					List<BoundaryPoint> innerPointList = new List<BoundaryPoint>(polygon1.Coordinates.Count);
					foreach (KmlCoordinate coord in polygon1.Coordinates)
					{
						BoundaryPoint boundaryPoint = new BoundaryPoint();
						boundaryPoint.iX = (int)GeoUtils.lonToX(coord.Longitude);
						boundaryPoint.iY = (int)GeoUtils.latToY(coord.Latitude);
						boundaryPoint.lat = coord.Latitude;
						boundaryPoint.lon = coord.Longitude;
						boundaryPoint.iOffset = 0;
						boundaryPoint.iOffsetX = boundaryPoint.iX;
						boundaryPoint.iOffsetY = boundaryPoint.iY;
						boundaryPoint.offsetLat = coord.Latitude;
						boundaryPoint.offsetLon = coord.Longitude;
						innerPointList.Add(boundaryPoint);
					}
					innerPointList.Add(innerPointList[0]);
					polygon.InnerPolygonList.Add(innerPointList);
				}
				BoundaryPolygonList.Add(polygon);
			}
			return BoundaryPolygonList;
		}
		#endregion Get kml boundary data

		#region isParallel
		/// <summary>
		/// Compares the direction of the offset edge (previous to current offset positions) with
		/// the original edge. It returns true when they differ by 15 degrees or more.
		/// </summary>
		static bool checkForParallelism(BoundaryPoint mCurrPoint, BoundaryPoint mPrevPoint)
		{
			// Points on opposite sides, or where either has no offset, are never reported.
			if ((mCurrPoint.iOffset < 0 && mPrevPoint.iOffset > 0) || (mCurrPoint.iOffset > 0 && mPrevPoint.iOffset < 0))
				return false;
			if (mCurrPoint.iOffset == 0 || mPrevPoint.iOffset == 0)
				return false;
			CPoint cRefPoint = mPrevPoint.getoffsetCoordinates();
			CPoint cCurrPoint = mCurrPoint.getoffsetCoordinates();

			CPoint prevOffPoint = new CPoint(cRefPoint.iX - cCurrPoint.iX, cRefPoint.iY - cCurrPoint.iY);
			CPoint actLine = new CPoint(mPrevPoint.iX - mCurrPoint.iX, mPrevPoint.iY - mCurrPoint.iY);
			prevOffPoint.iY = -prevOffPoint.iY;
			actLine.iY = -actLine.iY;
			PolarCoord actLinepolarcoord = new PolarCoord(actLine);
			PolarCoord prevOffsetLinePolarCoord = new PolarCoord(prevOffPoint);
			// Angles are rounded to whole degrees before comparing, so the 15 degree limit applies
			// to integers; angles near the 0/360 wrap are brought to the same side first.
			int actAngle = (int)Math.Round(GeoUtils.RadianToDegrees(actLinepolarcoord.dAngle));
			int prevAngle = (int)Math.Round(GeoUtils.RadianToDegrees(prevOffsetLinePolarCoord.dAngle));
			// Example: original 358°, offset 3°. 358 − 3 = 355 > 180, so the offset angle becomes
			// 363, giving a difference of 5, which is under the limit.
			if (prevAngle - actAngle > 180)
				prevAngle -= 360;
			else if (actAngle - prevAngle > 180)
				prevAngle += 360;
			if (Math.Abs(actAngle - prevAngle) >= 15)
				return true;
			return false;
		}
		#endregion

		#region CheckOffsetPoint
		/// <summary>
		/// Walks the edges from index i, wrapping from the last point to the first, until an edge
		/// whose two ends share a nonzero offset sign turns by 15 degrees or more from its original
		/// direction. The return value tells the caller which case it hit: 1..Count-1 is the index
		/// of the far end of the turned edge; Count means the wrap edge turned; Count+1 means a
		/// full pass ended with nothing found.
		/// </summary>
		static int checkOffsets(int i, List<BoundaryPoint> aPointsList)
		{
			int actAngle = 0;
			int prevAngle = 0;
			bool isLinear = true;
			BoundaryPoint[] boundaryPnt = new BoundaryPoint[4];

			do
			{
				// Setting i to Count marks that the wrap edge (last to first) is being tested.
				if (i == aPointsList.Count - 1)
				{
					boundaryPnt[0] = aPointsList[i];
					boundaryPnt[1] = aPointsList[0];
					i = aPointsList.Count();
				}
				else
				{
					boundaryPnt[0] = aPointsList[i++];
					boundaryPnt[1] = aPointsList[i];
				}
				bool isOuterLine = false;
				// Only edges whose ends are both offset to the same side are compared; any other
				// edge is skipped and the walk goes on.
				if ((boundaryPnt[1].iOffset < 0 && boundaryPnt[0].iOffset < 0)
						|| (boundaryPnt[1].iOffset > 0 && boundaryPnt[0].iOffset > 0))
					isOuterLine = true;
				if ((boundaryPnt[1].iOffset != 0 && boundaryPnt[0].iOffset != 0) && isOuterLine)
				{
					CPoint cRefPoint = boundaryPnt[1].getoffsetCoordinates();
					CPoint cCurrPoint = boundaryPnt[0].getoffsetCoordinates();
					CPoint offsetLine = new CPoint(cRefPoint.iX - cCurrPoint.iX, cRefPoint.iY - cCurrPoint.iY);
					CPoint actLine = new CPoint(boundaryPnt[1].iX - boundaryPnt[0].iX, boundaryPnt[1].iY - boundaryPnt[0].iY);
					offsetLine.iY = -offsetLine.iY;
					actLine.iY = -actLine.iY;
					PolarCoord actLinepolarcoord = new PolarCoord(actLine);
					PolarCoord offsetLinepolarcoord = new PolarCoord(offsetLine);
					actAngle = (int)Math.Round(GeoUtils.RadianToDegrees(actLinepolarcoord.dAngle));
					prevAngle = (int)Math.Round(GeoUtils.RadianToDegrees(offsetLinepolarcoord.dAngle));
					// Bring both angles to the same side of the 0/360 wrap before comparing.
					if (prevAngle - actAngle > 180)
						prevAngle -= 360;
					else if (actAngle - prevAngle > 180)
						prevAngle += 360;
					// At the wrap edge an acceptable angle ends the pass with Count+1. A turned
					// wrap edge leaves i at Count and stops the loop.
					if (i == aPointsList.Count())
					{
						if (Math.Abs(actAngle - prevAngle) >= 15)
							isLinear = false;
						else
						{
							i = aPointsList.Count() + 1;
							break;
						}
					}
					else
					{
						if (Math.Abs(actAngle - prevAngle) >= 15)
							isLinear = false;
					}
				}

				else if (i == aPointsList.Count())
				{
					// The wrap edge was skipped, so the pass also ends here with Count+1.
					i = aPointsList.Count() + 1;
					break;
				}

			} while (isLinear);
			// For a non-wrap turn, i was already advanced by the post-increment, so it points at
			// the edge's second point.
			return i;
		}
		#endregion

		#region Post Processing Points
		/// <summary>
		/// Removes offset vertices one at a time until no offset edge turns 15 degrees or more from
		/// its source edge. After each removal it recomputes the offsets of the two vertices beside
		/// the gap. If the ring shrinks to two points, the whole list is cleared. Lists with fewer
		/// than two points are left untouched.
		/// </summary>
		public static void PostProcessingPoints(List<BoundaryPoint> aPointsList)
		{
			if (aPointsList != null && aPointsList.Count() >= 2)
			{
				BoundaryPoint[] boundaryPnt = null;
				boundaryPnt = new BoundaryPoint[3];
				int i = 0;
				do
				{
					// currindex follows the checkOffsets codes: a valid index, Count, or Count+1.
					int currindex = checkOffsets(i, aPointsList);
					if (currindex <= aPointsList.Count() - 1)
					{
						aPointsList.Remove(aPointsList[currindex]);
						// After the removal, currindex names the point before the gap, and
						// currindex+1 the point that moved into the gap.
						currindex--;
						// Two points cannot form a ring with a usable offset, so the list is
						// emptied and processing stops.
						if (aPointsList.Count() == 2)
						{
							aPointsList.Clear();
							return;
						}
						// Each branch recomputes the point after the gap first and then the point
						// before it, choosing neighbours with wrap-around. Here the point before
						// the gap is index 0, so its previous neighbour is the last point.
						if (currindex == 0)
						{
							boundaryPnt[2] = aPointsList[currindex];
							boundaryPnt[0] = aPointsList[currindex + 1];
							boundaryPnt[1] = aPointsList[currindex + 2];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
							boundaryPnt[2] = aPointsList[aPointsList.Count() - 1];
							boundaryPnt[0] = aPointsList[currindex];
							boundaryPnt[1] = aPointsList[currindex + 1];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
						}
						else if (currindex < aPointsList.Count() - 2)
						{
							boundaryPnt[2] = aPointsList[currindex];
							boundaryPnt[0] = aPointsList[currindex + 1];
							boundaryPnt[1] = aPointsList[currindex + 2];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
							boundaryPnt[2] = aPointsList[currindex - 1];
							boundaryPnt[0] = aPointsList[currindex];
							boundaryPnt[1] = aPointsList[currindex + 1];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
						}
						else if (currindex == aPointsList.Count() - 1)
						{
							// The point before the gap is last, so the point after it is index 0,
							// and the ring wraps for both calls.
							boundaryPnt[2] = aPointsList[currindex];
							boundaryPnt[0] = aPointsList[0];
							boundaryPnt[1] = aPointsList[1];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
							boundaryPnt[2] = aPointsList[currindex - 1];
							boundaryPnt[0] = aPointsList[currindex];
							boundaryPnt[1] = aPointsList[0];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
						}
						else if (currindex == aPointsList.Count() - 2)
						{
							// The point after the gap is last, so its next neighbour wraps to
							// index 0.
							boundaryPnt[2] = aPointsList[currindex];
							boundaryPnt[0] = aPointsList[currindex + 1];
							boundaryPnt[1] = aPointsList[0];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
							boundaryPnt[2] = aPointsList[currindex - 1];
							boundaryPnt[0] = aPointsList[currindex];
							boundaryPnt[1] = aPointsList[currindex + 1];
							CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
						}
					}
					else if (currindex == aPointsList.Count())
					{
						// Code Count means the wrap edge turned. Its first point, the last in the
						// list, is removed. The new last point and point 0 are recomputed, with
						// wrap-around.
						currindex--;
						aPointsList.Remove(aPointsList[currindex]);
						if (aPointsList.Count() == 2)
						{
							aPointsList.Clear();
							return;
						}
						currindex--;
						boundaryPnt[2] = aPointsList[currindex];
						boundaryPnt[0] = aPointsList[0];
						boundaryPnt[1] = aPointsList[1];
						CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
						boundaryPnt[2] = aPointsList[currindex - 1];
						boundaryPnt[0] = aPointsList[currindex];
						boundaryPnt[1] = aPointsList[0];
						CalculateOffset(boundaryPnt[2], boundaryPnt[0], boundaryPnt[1], false);
					}
					else
						currindex++;
					// The scan restarts one point before the recomputed pair so their edges are
					// tested again. A completed pass gives currindex Count+2 through the
					// increment, so i equals Count+1 and the loop ends.
					if (currindex == 0)
						i = 0;
					else
						i = currindex - 1;
				} while (i != aPointsList.Count() + 1);

			}
		}
		#endregion

		#region Check for Boundary in the Database
		/// <summary>
		/// True when at least one stored boundary exists for the field and crop year.
		/// </summary>
		public static bool CheckFieldBoundaryInDB(int fieldId, int CropYear)
		{
			List<FieldBoundaryViewModel> DBBoundary = FieldBoundaryViewModel.GetAllByFieldId(fieldId, CropYear);
			if (DBBoundary.Count == 0)
				return false;
			else
				return true;
		}
		#endregion

		#region Polygon editing
		/// <summary>
		/// Cuts SubtractedPolygon out of every existing boundary, changing the list in place and
		/// returning it. A cut lying fully inside an outer ring becomes a hole; otherwise the outer
		/// ring is replaced by the difference. Extra pieces become new boundaries with the same
		/// colours. isValid is left as set by the last difference, so a failure on one boundary can
		/// be overwritten by a later success.
		/// </summary>
		public static List<BoundaryPolygon> PolygonEditing(List<BoundaryPoint> SubtractedPolygon,
			List<BoundaryPolygon> ExistingBoundaries, out bool isValid)
		{
			// Fewer than three points, or a ring NTS reports as invalid, leaves the boundaries
			// untouched and returns isValid false.
			if (SubtractedPolygon.Count <= 2 ||
				!isPolygonValid(SubtractedPolygon))
			{
				isValid = false;
				return ExistingBoundaries;
			}
			List<BoundaryPolygon> AddPolygons = new List<BoundaryPolygon>();
			List<BoundaryPolygon> RemovePolygons = new List<BoundaryPolygon>();
			isValid = true;

			foreach (BoundaryPolygon BndryPoly in ExistingBoundaries)
			{
				// The hole list keeps the cut list itself, not a copy.
				if (IsContains(BndryPoly.OuterPolygonPoints, SubtractedPolygon))
				{
					BndryPoly.InnerPolygonList.Add(SubtractedPolygon);

					// Overlapping holes are merged. The union keeps only outer shells, so holes
					// that end up nested inside each other are lost.
					if (BndryPoly.InnerPolygonList.Count > 1)
						BndryPoly.InnerPolygonList = PolygonsUnion(BndryPoly.InnerPolygonList);
				}
				else
				{
					// When the difference throws, the original outer ring comes back as the only
					// piece, so the boundary stays unchanged.
					List<List<BoundaryPoint>> differenceCoordinate = PolygonDifference(BndryPoly.OuterPolygonPoints, SubtractedPolygon, out isValid);
					// A boundary fully covered by the cut leaves nothing and is removed.
					if (differenceCoordinate.All(points => points.Count == 0))
						RemovePolygons.Add(BndryPoly);
					// The first piece keeps the existing boundary object and its holes. Later
					// pieces start as new polygons with no holes.
					for (int index = 0; index < differenceCoordinate.Count; index++)
					{
						if (index == 0)
							BndryPoly.OuterPolygonPoints = differenceCoordinate[index];
						else
						{
							BoundaryPolygon newPolygon = new BoundaryPolygon();
							newPolygon.FillColor = BndryPoly.FillColor;
							newPolygon.LineColor = BndryPoly.LineColor;
							newPolygon.OuterPolygonPoints = differenceCoordinate[index];
							AddPolygons.Add(newPolygon);
						}
					}
				}
			}
			// Removal waits until after the foreach, because changing ExistingBoundaries while
			// enumerating it would throw. All() is also true for an empty result, so an empty
			// difference removes the boundary as well.
			foreach (BoundaryPolygon removedPolygon in RemovePolygons)
				ExistingBoundaries.Remove(removedPolygon);
			if (AddPolygons.Count > 0)
				ExistingBoundaries.AddRange(AddPolygons);

			return ExistingBoundaries;
		}

		/// <summary>
		/// Builds the polygon from the offset coordinates, with longitude as X. NTS requires a
		/// closed ring, so the list must end with its first point.
		/// </summary>
		static bool isPolygonValid(List<BoundaryPoint> Polygon)
		{
			List<Coordinate> Points = new List<Coordinate>();
			foreach (BoundaryPoint point in Polygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			return new Polygon(new LinearRing(Points.ToArray())).IsValid;
		}
		#region IsIntersects
		/// <summary>
		/// Tests whether the rings, built from their offset coordinates, share any point.
		/// </summary>
		static bool IsIntersects(List<BoundaryPoint> FirstPolygon, List<BoundaryPoint> SecondPolygon)
		{
			List<Coordinate> Points = new List<Coordinate>();
			foreach (BoundaryPoint point in FirstPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			Polygon pgon = new Polygon(new LinearRing(Points.ToArray()));
			Points = new List<Coordinate>();
			foreach (BoundaryPoint point in SecondPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			Polygon p1 = new Polygon(new LinearRing(Points.ToArray()));
			return pgon.Intersects(p1);
		}
		#endregion IsIntersects
		#region IsContains
		/// <summary>
		/// True when the second ring lies inside the first under NTS Contains; touching only at the
		/// border does not count.
		/// </summary>
		static bool IsContains(List<BoundaryPoint> FirstPolygon, List<BoundaryPoint> SecondPolygon)
		{
			List<Coordinate> Points = new List<Coordinate>();
			foreach (BoundaryPoint point in FirstPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			Polygon pgon = new Polygon(new LinearRing(Points.ToArray()));
			Points = new List<Coordinate>();
			foreach (BoundaryPoint point in SecondPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			Polygon p1 = new Polygon(new LinearRing(Points.ToArray()));
			return pgon.Contains(p1);
		}
		#endregion IsContains
		#region PolygonsUnion
		/// <summary>
		/// Merges the rings into as few polygons as possible and returns only their outer shells as
		/// new BoundaryPoint lists. The new points carry no offset, and their projected positions
		/// are recomputed from lon/lat.
		/// </summary>
		static List<List<BoundaryPoint>> PolygonsUnion(List<List<BoundaryPoint>> Polygons)
		{
			List<List<BoundaryPoint>> ReturnPolygons = new List<List<BoundaryPoint>>();

			Polygon[] Pgons = new Polygon[Polygons.Count];
			for (int index = 0; index < Polygons.Count; index++)
			{
				List<BoundaryPoint> FirstPolygon = Polygons[index];
				List<Coordinate> Points = new List<Coordinate>();
				foreach (BoundaryPoint point in FirstPolygon)
				{
					Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
				}
				LinearRing ring = new LinearRing(Points.ToArray());
				Pgons[index] = new Polygon(ring);
			}
			// The union can yield one Polygon or a MultiPolygon. Any other geometry type gives an
			// empty list.
			Geometry geom = new MultiPolygon(Pgons).Union();
			if (geom is Polygon)
			{
				Polygon FinalPolygon = (Polygon)geom;
				ReturnPolygons = new List<List<BoundaryPoint>>(1);
				// Shell coordinates stay closed, so each returned list again ends with its first
				// point.
				int CoordCount = FinalPolygon.Shell.Coordinates.Count();
				List<BoundaryPoint> points = new List<BoundaryPoint>();
				for (int index = 0; index < CoordCount; index++)
				{
					Coordinate coor = FinalPolygon.Shell.Coordinates[index];
					BoundaryPoint boundaryPoint = new BoundaryPoint();
					boundaryPoint.lat = coor.Y;
					boundaryPoint.lon = coor.X;
					boundaryPoint.offsetLat = coor.Y;
					boundaryPoint.offsetLon = coor.X;
					boundaryPoint.iX = (int)GeoUtils.lonToX(coor.X);
					boundaryPoint.iY = (int)GeoUtils.latToY(coor.Y);
					boundaryPoint.iOffsetX = boundaryPoint.iX;
					boundaryPoint.iOffsetY = boundaryPoint.iY;
					points.Add(boundaryPoint);
				}

				ReturnPolygons.Add(points);
			}
			else if (geom is MultiPolygon)
			{
				MultiPolygon FinalPolygon = (MultiPolygon)geom;
				ReturnPolygons = new List<List<BoundaryPoint>>(FinalPolygon.Count);
				for (int index = 0; index < FinalPolygon.Count; index++)
				{
					Polygon Polygon = (Polygon)FinalPolygon[index];
					int CoordCount = Polygon.Shell.Coordinates.Count();
					List<BoundaryPoint> points = new List<BoundaryPoint>();
					for (int index2 = 0; index2 < CoordCount; index2++)
					{
						Coordinate coor = Polygon.Shell.Coordinates[index2];
						BoundaryPoint boundaryPoint = new BoundaryPoint();
						boundaryPoint.lat = coor.Y;
						boundaryPoint.lon = coor.X;
						boundaryPoint.offsetLat = coor.Y;
						boundaryPoint.offsetLon = coor.X;
						boundaryPoint.iX = (int)GeoUtils.lonToX(coor.X);
						boundaryPoint.iY = (int)GeoUtils.latToY(coor.Y);
						boundaryPoint.iOffsetX = boundaryPoint.iX;
						boundaryPoint.iOffsetY = boundaryPoint.iY;
						points.Add(boundaryPoint);
					}
					ReturnPolygons.Add(points);
				}
			}
			return ReturnPolygons;
		}
		#endregion PolygonsUnion
		#region PolygonDifference
		/// <summary>
		/// Returns the outer shells of FirstPolygon minus SecondPolygon, one list per resulting
		/// polygon, in the same point form as PolygonsUnion. isValid is false only when NTS throws
		/// during the difference.
		/// </summary>
		static List<List<BoundaryPoint>> PolygonDifference(List<BoundaryPoint> FirstPolygon, List<BoundaryPoint> SecondPolygon, out bool isValid)
		{
			List<List<BoundaryPoint>> ReturnPolygons = new List<List<BoundaryPoint>>();

			List<Coordinate> Points = new List<Coordinate>();
			foreach (BoundaryPoint point in FirstPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			LinearRing ring = new LinearRing(Points.ToArray());
			Polygon Polygon = new Polygon(ring);

			Points = new List<Coordinate>();
			foreach (BoundaryPoint point in SecondPolygon)
			{
				Points.Add(new Coordinate(point.offsetLon, point.offsetLat));
			}
			ring = new LinearRing(Points.ToArray());
			Polygon p1 = new Polygon(ring);

			try
			{
				// A result that is neither a Polygon nor a MultiPolygon leaves the list empty,
				// while still reporting isValid true.
				Geometry FinalPolygon = Polygon.Difference(p1);
				if (FinalPolygon is Polygon)
				{
					ReturnPolygons = new List<List<BoundaryPoint>>(1);
					List<BoundaryPoint> points = new List<BoundaryPoint>();
					Polygon tPolygon = (Polygon)FinalPolygon;
					for (int index = 0; index < tPolygon.Shell.NumPoints; index++)
					{
						Coordinate coor = tPolygon.Shell.Coordinates[index];
						BoundaryPoint boundaryPoint = new BoundaryPoint();
						boundaryPoint.lat = coor.Y;
						boundaryPoint.lon = coor.X;
						boundaryPoint.offsetLat = coor.Y;
						boundaryPoint.offsetLon = coor.X;
						boundaryPoint.iX = (int)GeoUtils.lonToX(coor.X);
						boundaryPoint.iY = (int)GeoUtils.latToY(coor.Y);
						boundaryPoint.iOffsetX = boundaryPoint.iX;
						boundaryPoint.iOffsetY = boundaryPoint.iY;
						points.Add(boundaryPoint);
					}
					ReturnPolygons.Add(points);
				}
				else if (FinalPolygon is MultiPolygon)
				{
					MultiPolygon mPolygon = (MultiPolygon)FinalPolygon;
					ReturnPolygons = new List<List<BoundaryPoint>>(mPolygon.Count);

					for (int index = 0; index < mPolygon.Count; index++)
					{
						Polygon tPolygon = (Polygon)mPolygon[index];
						int CoordCount = tPolygon.Shell.Coordinates.Count();
						List<BoundaryPoint> points = new List<BoundaryPoint>();
						for (int index2 = 0; index2 < CoordCount; index2++)
						{
							Coordinate coor = tPolygon.Shell.Coordinates[index2];
							BoundaryPoint boundaryPoint = new BoundaryPoint();
							boundaryPoint.lat = coor.Y;
							boundaryPoint.lon = coor.X;
							boundaryPoint.offsetLat = coor.Y;
							boundaryPoint.offsetLon = coor.X;
							boundaryPoint.iX = (int)GeoUtils.lonToX(coor.X);
							boundaryPoint.iY = (int)GeoUtils.latToY(coor.Y);
							boundaryPoint.iOffsetX = boundaryPoint.iX;
							boundaryPoint.iOffsetY = boundaryPoint.iY;
							points.Add(boundaryPoint);
						}
						ReturnPolygons.Add(points);
					}
				}
				isValid = true;
			}
			catch (Exception)
			{
				// On failure the caller gets the unchanged first ring, so the boundary is kept as
				// it was.
				isValid = false;
				ReturnPolygons.Add(FirstPolygon);
			}

			return ReturnPolygons;
		}
		#endregion PolygonDifference
		#endregion Polygon editing
	}
}
