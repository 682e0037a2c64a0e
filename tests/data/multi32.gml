<?xml version="1.0" encoding="UTF-8"?>
<!-- GML 3.2 multi-geometries of two feature types in the nested collections a WFS 2.0 answer for two types has;
     3D coordinates (srsDimension 3) on the curve. -->
<wfs:FeatureCollection xmlns:wfs="http://www.opengis.net/wfs/2.0" xmlns:gml="http://www.opengis.net/gml/3.2" xmlns:app="http://example.org/app">
  <wfs:member>
    <wfs:FeatureCollection>
      <wfs:member>
        <app:stops gml:id="stops.1">
          <app:line>7</app:line>
          <app:geom><gml:MultiPoint><gml:pointMember><gml:Point><gml:pos>1 2</gml:pos></gml:Point></gml:pointMember><gml:pointMember><gml:Point><gml:pos>3 4</gml:pos></gml:Point></gml:pointMember></gml:MultiPoint></app:geom>
        </app:stops>
      </wfs:member>
    </wfs:FeatureCollection>
  </wfs:member>
  <wfs:member>
    <wfs:FeatureCollection>
      <wfs:member>
        <app:rivers gml:id="rivers.1">
          <app:name>Biala</app:name>
          <app:geom><gml:MultiCurve srsDimension="3"><gml:curveMember><gml:LineString><gml:posList>0 0 5 10 0 5</gml:posList></gml:LineString></gml:curveMember><gml:curveMember><gml:Curve><gml:segments><gml:LineStringSegment><gml:posList>20 0 5 30 10 5</gml:posList></gml:LineStringSegment></gml:segments></gml:Curve></gml:curveMember></gml:MultiCurve></app:geom>
        </app:rivers>
      </wfs:member>
      <wfs:member>
        <app:rivers gml:id="rivers.2">
          <app:name>Wapienica</app:name>
          <app:geom><gml:MultiSurface><gml:surfaceMember><gml:Polygon><gml:exterior><gml:LinearRing><gml:posList>0 0 4 0 4 4 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon></gml:surfaceMember><gml:surfaceMember><gml:Polygon><gml:exterior><gml:LinearRing><gml:posList>10 10 14 10 14 14 10 10</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon></gml:surfaceMember></gml:MultiSurface></app:geom>
        </app:rivers>
      </wfs:member>
    </wfs:FeatureCollection>
  </wfs:member>
</wfs:FeatureCollection>
