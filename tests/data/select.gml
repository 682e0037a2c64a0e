<?xml version="1.0" encoding="UTF-8"?>
<!-- GML 3.2 for the attribute and area selections: a district (the area 0,0-100,100), wells inside it, on its edge and
     outside it, a road inside it and one that crosses its edge. -->
<wfs:FeatureCollection xmlns:wfs="http://www.opengis.net/wfs/2.0" xmlns:gml="http://www.opengis.net/gml/3.2" xmlns:app="http://example.org/app">
  <wfs:member><app:districts gml:id="d1"><app:name>North</app:name>
    <app:geom><gml:Polygon><gml:exterior><gml:LinearRing><gml:posList>0 0 100 0 100 100 0 100 0 0</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon></app:geom></app:districts></wfs:member>
  <wfs:member><app:wells gml:id="w1"><app:name>Old well</app:name><app:depth>12.5</app:depth><app:geom><gml:Point><gml:pos>20 30</gml:pos></gml:Point></app:geom></app:wells></wfs:member>
  <wfs:member><app:wells gml:id="w2"><app:name>O'Neil's well</app:name><app:depth>3</app:depth><app:geom><gml:Point><gml:pos>50 50</gml:pos></gml:Point></app:geom></app:wells></wfs:member>
  <wfs:member><app:wells gml:id="w3"><app:name>New well</app:name><app:depth>40</app:depth><app:geom><gml:Point><gml:pos>150 50</gml:pos></gml:Point></app:geom></app:wells></wfs:member>
  <wfs:member><app:wells gml:id="w4"><app:name>Edge well</app:name><app:depth>7</app:depth><app:geom><gml:Point><gml:pos>100 20</gml:pos></gml:Point></app:geom></app:wells></wfs:member>
  <wfs:member><app:roads gml:id="r1"><app:name>Main street</app:name><app:lanes>2</app:lanes><app:geom><gml:LineString><gml:posList>10 10 90 10</gml:posList></gml:LineString></app:geom></app:roads></wfs:member>
  <wfs:member><app:roads gml:id="r2"><app:name>High street</app:name><app:lanes>4</app:lanes><app:geom><gml:LineString><gml:posList>50 80 150 80</gml:posList></gml:LineString></app:geom></app:roads></wfs:member>
</wfs:FeatureCollection>
