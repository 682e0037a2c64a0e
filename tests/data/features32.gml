<?xml version="1.0" encoding="UTF-8"?>
<!-- A WFS 2.0 GetFeature answer in GML 3.2: a well (point), a road (line) and a parcel (polygon with a hole). -->
<wfs:FeatureCollection xmlns:wfs="http://www.opengis.net/wfs/2.0" xmlns:gml="http://www.opengis.net/gml/3.2"
    xmlns:app="http://example.org/app" numberMatched="3" numberReturned="3" timeStamp="2025-01-01T00:00:00Z">
  <wfs:boundedBy><gml:Envelope srsName="urn:ogc:def:crs:EPSG::2180"><gml:lowerCorner>100 180</gml:lowerCorner><gml:upperCorner>200 250</gml:upperCorner></gml:Envelope></wfs:boundedBy>
  <wfs:member>
    <app:wells gml:id="wells.1">
      <gml:boundedBy><gml:Envelope><gml:lowerCorner>100 200</gml:lowerCorner><gml:upperCorner>100 200</gml:upperCorner></gml:Envelope></gml:boundedBy>
      <app:name>Old well</app:name>
      <app:depth>12.5</app:depth>
      <app:geom><gml:Point gml:id="p1" srsName="urn:ogc:def:crs:EPSG::2180"><gml:pos>100 200</gml:pos></gml:Point></app:geom>
    </app:wells>
  </wfs:member>
  <wfs:member>
    <app:roads gml:id="roads.1">
      <app:name>Main street</app:name>
      <app:lanes>2</app:lanes>
      <app:geom><gml:LineString gml:id="l1"><gml:posList srsDimension="2">100 200 150 250 200 250</gml:posList></gml:LineString></app:geom>
    </app:roads>
  </wfs:member>
  <wfs:member>
    <app:parcels gml:id="parcels.1">
      <app:name>Parcel 7</app:name>
      <app:area>2400</app:area>
      <app:geom>
        <gml:Polygon gml:id="s1">
          <gml:exterior><gml:LinearRing><gml:posList>120 180 170 180 170 230 120 230 120 180</gml:posList></gml:LinearRing></gml:exterior>
          <gml:interior><gml:LinearRing><gml:posList>140 200 150 200 150 210 140 200</gml:posList></gml:LinearRing></gml:interior>
        </gml:Polygon>
      </app:geom>
    </app:parcels>
  </wfs:member>
</wfs:FeatureCollection>
