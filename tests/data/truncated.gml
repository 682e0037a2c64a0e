<?xml version="1.0"?>
<wfs:FeatureCollection xmlns:wfs="http://www.opengis.net/wfs/2.0" xmlns:gml="http://www.opengis.net/gml/3.2">
  <wfs:member><x:a xmlns:x="urn:x"><x:geom><gml:Point><gml:pos>1 2</gml:pos></gml:Point></x:geom></x:a></wfs:member>
