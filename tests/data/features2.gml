<?xml version="1.0" encoding="UTF-8"?>
<!-- GML 2 (a WFS 1.0 answer): gml:coordinates with its separators, gml:coord, a MultiPolygon and a MultiLineString. -->
<wfs:FeatureCollection xmlns:wfs="http://www.opengis.net/wfs" xmlns:gml="http://www.opengis.net/gml" xmlns:app="http://example.org/app">
  <gml:featureMember>
    <app:towns fid="towns.1">
      <app:name>Bielsko</app:name>
      <app:pop>170000</app:pop>
      <app:km>12.5</app:km>
      <app:code>007</app:code>
      <app:limit>Infinity</app:limit>
      <app:ratio>NaN</app:ratio>
      <app:geom><gml:Point><gml:coord><gml:X>19.04</gml:X><gml:Y>49.82</gml:Y></gml:coord></gml:Point></app:geom>
    </app:towns>
  </gml:featureMember>
  <gml:featureMember>
    <app:forests fid="forests.1">
      <app:kind>mixed</app:kind>
      <app:geom><gml:MultiPolygon><gml:polygonMember><gml:Polygon><gml:outerBoundaryIs><gml:LinearRing><gml:coordinates decimal="," cs=";" ts=" ">0;0 2,5;0 2,5;2,5 0;0</gml:coordinates></gml:LinearRing></gml:outerBoundaryIs></gml:Polygon></gml:polygonMember></gml:MultiPolygon></app:geom>
    </app:forests>
  </gml:featureMember>
  <gml:featureMember>
    <app:paths fid="paths.1">
      <app:kind>track</app:kind>
      <app:geom><gml:MultiLineString><gml:lineStringMember><gml:LineString><gml:coordinates>0,5 5,5</gml:coordinates></gml:LineString></gml:lineStringMember></gml:MultiLineString></app:geom>
    </app:paths>
  </gml:featureMember>
</wfs:FeatureCollection>
